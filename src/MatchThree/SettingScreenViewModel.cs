/*
 * View model for the setting screen, a sub-screen with no state of its own.
 */
namespace MatchThree
{
    using uFrame.Kernel;
    
    
    public class SettingScreenViewModel : SubScreenViewModel
    {
        
        public SettingScreenViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
