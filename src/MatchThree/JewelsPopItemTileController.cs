/*
 * Item tile view models get only the base initialisation; nothing else is added here.
 */
using UniRx;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;

namespace MatchThree
{
    public class JewelsPopItemTileController : JewelsPopItemTileControllerBase
    {
        public override void InitializeJewelsPopItemTile(JewelsPopItemTileViewModel viewModel)
        {
            base.InitializeJewelsPopItemTile(viewModel);
        }
    }
}
