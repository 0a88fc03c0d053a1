/*
 * View model pair for the game service test: an empty base and a subclass, each passing the event
 * aggregator up.
 */
namespace MatchThree
{
    
    
    public class MyGameServiceTestViewModelBase : uFrame.MVVM.ViewModel
    {
        public MyGameServiceTestViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
    
    public class MyGameServiceTestViewModel : MyGameServiceTestViewModelBase
    {
        
        public MyGameServiceTestViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
