/*
 * View model pair for the audio service test: an empty base and a subclass, each passing the event
 * aggregator up.
 */
namespace MatchThree
{
    
    
    public class MyAudioServiceTestViewModelBase : uFrame.MVVM.ViewModel
    {
        public MyAudioServiceTestViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
    
    public class MyAudioServiceTestViewModel : MyAudioServiceTestViewModelBase
    {
        
        public MyAudioServiceTestViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
