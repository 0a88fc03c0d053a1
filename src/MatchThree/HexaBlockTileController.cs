/*
 * Tile controller whose setup and HB_Eat overrides only pass the view model to the base class and
 * add no behavior of their own.
 */
using UnityEngine;
using DG.Tweening;

namespace MatchThree
{
    public class HexaBlockTileController : HexaBlockTileControllerBase
    {
        public override void InitializeHexaBlockTile(HexaBlockTileViewModel viewModel)
        {
            base.InitializeHexaBlockTile(viewModel);

        }
        public override void HB_Eat(HexaBlockTileViewModel viewModel)
        {
            base.HB_Eat(viewModel);
           
        }
        

    }
}
