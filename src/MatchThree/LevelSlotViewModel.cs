/*
 * Concrete level slot view model that only passes the aggregator to its base.
 */
namespace MatchThree
{
    using uFrame.Kernel;


    public class LevelSlotViewModel : LevelSlotViewModelBase
    {
        public LevelSlotViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
