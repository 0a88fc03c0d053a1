using UnityEngine;
using DG.Tweening;
using Invert.Common;
using Invert.Core.GraphDesigner;

namespace MatchThree
{
    /// <summary>
    /// Item slot controller whose setup only passes through to the base implementation.
    /// </summary>
    public class HexaItemSlotController : HexaItemSlotControllerBase
    {
        public override void InitializeHexaItemSlot(HexaItemSlotViewModel viewModel)
        {
            base.InitializeHexaItemSlot(viewModel);
        }
    }
}
