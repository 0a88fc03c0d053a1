/*
 * Concrete tile view model that adds nothing to its base and only passes the aggregator through.
 */
namespace MatchThree
{
    public class BlockPuzzleTileViewModel : BlockPuzzleTileViewModelBase
    {
        public BlockPuzzleTileViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
