/*
 * Concrete skill view model that adds nothing to its base and passes the event aggregator straight
 * through.
 */
namespace MatchThree
{
    using UnityEngine;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    
    
    public class HexaBlockPuzzleSkillViewModel : HexaBlockPuzzleSkillViewModelBase
    {
        public HexaBlockPuzzleSkillViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
