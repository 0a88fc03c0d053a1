/*
 * Keeps a reusable pool of leaderboard row view models in Items. GetItem hands out the first
 * inactive one, or creates one through the injected controller and adds it to the pool.
 * DeactiveAllItems returns every row to the pool at once.
 */
using DG.Tweening;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;
using uFrame.MVVM.Services;
namespace MatchThree
{
    /// <summary>
    /// LeaderBoardRootViewModel derives from LeaderBoardRootViewModelBase
    /// see LeaderBoardRootViewModelBase for documentation
    /// 
    /// /// 
    /// </summary>
    public class LeaderBoardRootViewModel : LeaderBoardRootViewModelBase
    {
        /// <summary>
        /// Default constructor for LeaderBoardRootViewModel
        /// </summary>
        /// <param name="aggregator">The event aggregator.</param>
        public LeaderBoardRootViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }

        /// <summary>
        /// Set by the container's injection; GetItem needs it only once no inactive item is left.
        /// </summary>
        [Inject]
        public LeaderBoardItemController LeaderBoardItemController
        {
            get;
            set;
        }

        public LeaderBoardItemViewModel GetItem()
        {
            foreach (var leaderBoardItemViewModel in Items)
            {
                if (!leaderBoardItemViewModel.Active)
                {
                    leaderBoardItemViewModel.Active = true;
                    return leaderBoardItemViewModel;
                }
            }
            // Reached only when Items is empty or every item is active; the new item is marked
            // active and kept so later calls can reuse it.
            var leaderBoard = LeaderBoardItemController.CreateLeaderBoardItem();
            leaderBoard.Active = true;
            Items.Add(leaderBoard);
            return leaderBoard;
        }

        public void DeactiveAllItems()
        {
            foreach (var leaderBoardItemViewModel in Items)
            {
                leaderBoardItemViewModel.Active = false;
            }
        }
    }
}
