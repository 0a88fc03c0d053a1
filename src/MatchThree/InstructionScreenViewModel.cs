/*
 * Adds no members to SubScreenViewModel; its constructor just forwards the event aggregator.
 */
namespace MatchThree
{
    using uFrame.Kernel;
    
    
    public class InstructionScreenViewModel : SubScreenViewModel
    {
        
        public InstructionScreenViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
