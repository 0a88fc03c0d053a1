/*
 * Keeps the hint's Item in step with the hint view model by copying each Descriptor and Active
 * change onto it. Changes that arrive while Item is null are filtered out and are not applied
 * later by this code.
 */
using UniRx;

namespace MatchThree
{
    public class BlockPuzzleHintController : BlockPuzzleHintControllerBase
    {
        public BlockPuzzleHintController()
        {
        }

        public override void InitializeBlockPuzzleHint(BlockPuzzleHintViewModel viewModel)
        {
            base.InitializeBlockPuzzleHint(viewModel);

            viewModel.DescriptorProperty
                .Where(_ => viewModel.Item != null)
                .Subscribe(desriptor =>
                {
                    viewModel.Item.Descriptor = desriptor;
                });

            viewModel.ActiveProperty
                .Where(_ => viewModel.Item != null)
                .Subscribe(active =>
                {
                    viewModel.Item.Active = active;
                });
        }
    }
}
