/*
 * Concrete hint view model that adds nothing to its base and only passes the aggregator through.
 */
namespace MatchThree
{
    public class BlockPuzzleHintViewModel : BlockPuzzleHintViewModelBase
    {
        public BlockPuzzleHintViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
