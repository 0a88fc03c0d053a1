/*
 * Hint view models get only the base initialisation; no hint behaviour is added here.
 */
using UnityEngine;
using UniRx;
using uFrame.IOC;
using uFrame.MVVM.Services;



namespace MatchThree
{
    public class JewelsPopHintController : JewelsPopHintControllerBase
    {
        public override void InitializeJewelsPopHint(JewelsPopHintViewModel viewModel)
        {
            base.InitializeJewelsPopHint(viewModel);
        }
    }
}
