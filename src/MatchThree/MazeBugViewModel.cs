/*
 * View model that only passes the event aggregator to its base class.
 */
using uFrame.Kernel;


namespace MatchThree {
    
    
    public class MazeBugViewModel : MazeBugViewModelBase {
        
        public MazeBugViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
