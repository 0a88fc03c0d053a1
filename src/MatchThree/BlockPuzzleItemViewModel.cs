/*
 * Concrete item view model that adds nothing to its base and only passes the aggregator through.
 */
namespace MatchThree
{
    public class BlockPuzzleItemViewModel : BlockPuzzleItemViewModelBase
    {
        public BlockPuzzleItemViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
