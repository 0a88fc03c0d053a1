/*
 * View model for the service root, adding nothing to its base.
 */
namespace MatchThree
{
    public class MyServiceRootViewModel : MyServiceRootViewModelBase
    {
        
        public MyServiceRootViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
