/*
 * Item view models get only the base initialisation; this controller adds nothing.
 */
using UniRx;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;

namespace MatchThree
{
    public class JewelsPopItemController : JewelsPopItemControllerBase
    {
        public override void InitializeJewelsPopItem(JewelsPopItemViewModel viewModel)
        {
            base.InitializeJewelsPopItem(viewModel);
        }
    }
}
