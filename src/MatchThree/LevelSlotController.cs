/*
 * Level selection override that only forwards to the base controller.
 */
namespace MatchThree
{
    public class LevelSlotController : LevelSlotControllerBase
    {
    	public override void LevelSelect (LevelSlotViewModel viewModel)
    	{
    	    base.LevelSelect(viewModel);
    	}
    }
}
