using UniRx;

namespace MatchThree
{
    public class HexaBlockItemController : HexaBlockItemControllerBase
    {
        public HexaBlockItemController()
        {
        }

        public override void InitializeHexaBlockItem(HexaBlockItemViewModel viewModel)
        {
            base.InitializeHexaBlockItem(viewModel);

            viewModel.DescriptorProperty
                .Subscribe(descriptor =>
                {
                    // Every tile goes back to the pool first, so that a smaller shape, or a null
                    // descriptor, leaves no tiles from the previous shape showing.
                    foreach (var hexaBlockTileViewModel in viewModel.Tiles)
                    {
                        hexaBlockTileViewModel.Active = false;
                        hexaBlockTileViewModel.Display = false;
                    }

                    if (descriptor != null && viewModel.SpawnPoint != null)
                    {
                        // One tile per cell the piece covers at its spawn point, valued with the
                        // item's Color. The tile on the spawn point is the root the board view
                        // drags by.
                        foreach (var point in descriptor.PlacePoints(viewModel.SpawnPoint))
                        {
                            var tile = viewModel.GetATile();
                            tile.Point = point;
                            tile.Value = viewModel.Color;
                            if (point == viewModel.SpawnPoint)
                            {
                                viewModel.RootTile = tile;
                            }
                        }
                    }
                });
        }
    }
}
