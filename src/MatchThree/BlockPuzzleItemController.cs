/*
 * Draws a block-puzzle piece from its descriptor's boolean Map. Whenever the descriptor changes,
 * every tile is first hidden and deactivated. Then one tile per true cell is shown and given that
 * cell's position and the item's Color. Tiles are filled in row-major order of the map, so the
 * tile index counts true cells, not grid positions.
 */
using UniRx;

namespace MatchThree
{
    public class BlockPuzzleItemController : BlockPuzzleItemControllerBase
    {
        public BlockPuzzleItemController()
        {
        }

        public override void InitializeBlockPuzzleItem(BlockPuzzleItemViewModel viewModel)
        {
            base.InitializeBlockPuzzleItem(viewModel);

            viewModel.DescriptorProperty
                .Subscribe(descriptor =>
                {
                    // Clearing all tiles first removes the previous shape, and a null descriptor
                    // leaves the item with no visible tiles.
                    foreach (var blockPuzzleTileViewModel in viewModel.Tiles)
                    {
                        blockPuzzleTileViewModel.Active = false;
                        blockPuzzleTileViewModel.Display = false;
                    }

                    if (descriptor != null)
                    {
                        var tileIndex = 0;
                        for (int i = 0; i < descriptor.Map.GetLength(0); i++)
                        {
                            for (int j = 0; j < descriptor.Map.GetLength(1); j++)
                            {
                                // Example: a 2x2 map with true cells at (0,0), (1,0) and (1,1)
                                // fills Tiles[0], Tiles[1] and Tiles[2] with those points and
                                // leaves any further tiles hidden. Tiles must hold at least as
                                // many entries as there are true cells.
                                if (descriptor.Map[i, j])
                                {
                                    viewModel.Tiles[tileIndex].Active = true;
                                    viewModel.Tiles[tileIndex].Display = true;
                                    viewModel.Tiles[tileIndex].Descriptor = new BlockPuzzleTile()
                                    {
                                        Point = new Point(i, j),
                                        SlotType = BlockPuzzleSlotType.Normal,
                                        Value = viewModel.Color
                                    };
                                    tileIndex++;
                                }
                            }
                        }
                    }
                });
        }
    }
}
