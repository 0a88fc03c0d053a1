/*
 * Overrides category group initialization, but it only hands off to the base controller.
 */
namespace MatchThree
{
    public class CategoryGroupController : CategoryGroupControllerBase
    {
    	public override void InitializeCategoryGroup (CategoryGroupViewModel viewModel)
    	{
    	    base.InitializeCategoryGroup(viewModel);
    	}
    }
}
