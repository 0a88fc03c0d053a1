/*
 * View model for a maze tile, passing the event aggregator to its base.
 */
using uFrame.Kernel;


namespace MatchThree {
    
    
    public class MazeTileViewModel : MazeTileViewModelBase {
        
        public MazeTileViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
