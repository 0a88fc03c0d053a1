/*
 * Leaderboard item hooks that only defer to the base controller. Initialization registers the
 * model and wires its Update command to UpdateHandler, and Update itself does nothing.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using UnityEngine.UI;
using UniRx;


namespace MatchThree
{
    public class LeaderBoardItemController : LeaderBoardItemControllerBase
    {
        public override void InitializeLeaderBoardItem(LeaderBoardItemViewModel viewModel)
        {
            base.InitializeLeaderBoardItem(viewModel);
        }

        public override void Update(LeaderBoardItemViewModel viewModel)
        {
            base.Update(viewModel);
        }
    }
}
