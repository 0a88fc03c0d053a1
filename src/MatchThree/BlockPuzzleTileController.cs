/*
 * Bursting a tile deactivates it after the base handler runs, while initialization and placing are
 * left entirely to the base controller.
 */
namespace MatchThree
{
    public class BlockPuzzleTileController : BlockPuzzleTileControllerBase
    {
        public BlockPuzzleTileController()
        {
        }

        public override void InitializeBlockPuzzleTile(BlockPuzzleTileViewModel viewModel)
        {
            base.InitializeBlockPuzzleTile(viewModel);

        }

        public override void BP_Burst(BlockPuzzleTileViewModel viewModel, int arg)
        {
            base.BP_Burst(viewModel, arg);

            // Active is cleared after the base call, so the base handler runs with the tile's
            // Active value unchanged.
            viewModel.Active = false;
        }

        public override void BP_PlaceTo(BlockPuzzleTileViewModel viewModel, Point arg)
        {
            base.BP_PlaceTo(viewModel, arg);
        }
    }
}
