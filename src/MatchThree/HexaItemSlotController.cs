/*
 * Item slot controller whose only override passes initialization unchanged to the base class.
 */
using UnityEngine;
using DG.Tweening;

namespace MatchThree
{
    public class HexaItemSlotController : HexaItemSlotControllerBase
    {
        public override void InitializeHexaItemSlot(HexaItemSlotViewModel viewModel)
        {
            base.InitializeHexaItemSlot(viewModel);
        }
    }
}
