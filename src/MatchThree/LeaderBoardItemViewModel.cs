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
    /// LeaderBoardItemViewModel derives from LeaderBoardItemViewModelBase
    /// see LeaderBoardItemViewModelBase for documentation
    /// 
    /// /// 
    /// </summary>
    public class LeaderBoardItemViewModel : LeaderBoardItemViewModelBase
    {
        /// <summary>
        /// Default constructor for LeaderBoardItemViewModel
        /// </summary>
        /// <param name="aggregator">The event aggregator.</param>
        public LeaderBoardItemViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
