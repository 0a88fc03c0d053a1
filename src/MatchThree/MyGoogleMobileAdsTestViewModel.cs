/*
 * View model pair for the mobile ads test: an empty base and a subclass, each passing the event
 * aggregator up to its base.
 */
namespace MatchThree
{
    
    
    public class MyGoogleMobileAdsTestViewModelBase : uFrame.MVVM.ViewModel
    {
        public MyGoogleMobileAdsTestViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
    
    public class MyGoogleMobileAdsTestViewModel : MyGoogleMobileAdsTestViewModelBase
    {
        
        public MyGoogleMobileAdsTestViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
