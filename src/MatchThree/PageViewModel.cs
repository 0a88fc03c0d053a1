/*
 * Concrete page view model that only passes the aggregator to its base.
 */
namespace MatchThree
{
    using uFrame.Kernel;


    public class PageViewModel : PageViewModelBase
    {
        public PageViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
