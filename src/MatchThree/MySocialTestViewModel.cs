/*
 * View model pair for the social test: an empty base and a subclass, each passing the event
 * aggregator up.
 */
namespace MatchThree
{
    
    
    public class MySocialTestViewModelBase : uFrame.MVVM.ViewModel
    {
        public MySocialTestViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
    
    public class MySocialTestViewModel : MySocialTestViewModelBase
    {
        
        public MySocialTestViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
