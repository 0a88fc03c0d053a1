/*
 * Sub-screen view model that adds nothing, only passing the event aggregator to its base.
 */
namespace MatchThree
{
    using uFrame.Kernel;
    
    
    public class LevelSelectScreenViewModel : SubScreenViewModel
    {
        
        public LevelSelectScreenViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
