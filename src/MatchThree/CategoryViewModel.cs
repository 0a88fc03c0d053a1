/*
 * Concrete category view model that only passes the event aggregator to its base.
 */
namespace MatchThree
{
    using uFrame.Kernel;


    public class CategoryViewModel : CategoryViewModelBase
    {
        public CategoryViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
