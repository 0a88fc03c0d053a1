namespace MatchThree
{
    using uFrame.Kernel;
    
    
    /// <summary>
    /// Adds no state or commands; everything comes from SubScreenViewModel.
    /// </summary>
    public class CategorySelectScreenViewModel : SubScreenViewModel
    {
        
        public CategorySelectScreenViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
