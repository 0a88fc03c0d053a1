/*
 * Concrete slot view model with no additions; its constructor passes the event aggregator to the
 * base class.
 */
namespace MatchThree
{
    using UnityEngine;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    
    
    public class HexaItemSlotViewModel : HexaItemSlotViewModelBase
    {
        public HexaItemSlotViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
