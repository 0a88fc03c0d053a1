namespace MatchThree
{
    using uFrame.Kernel;
    
    
    /// <summary>
    /// A sub-screen with no members of its own. All behaviour comes from SubScreenViewModel.
    /// </summary>
    public class LeaderBoardScreenViewModel : SubScreenViewModel
    {
        
        public LeaderBoardScreenViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
