/*
 * View model for the play screen, a sub-screen with no state of its own.
 */
namespace MatchThree
{
    using uFrame.Kernel;
    
    
    public class PlayScreenViewModel : SubScreenViewModel
    {
        
        public PlayScreenViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
