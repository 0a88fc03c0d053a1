/*
 * Concrete category group view model that only passes the event aggregator to its base.
 */
namespace MatchThree
{
    using uFrame.Kernel;


    public class CategoryGroupViewModel : CategoryGroupViewModelBase
    {
        public CategoryGroupViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
