/*
 * Page initialization override that only forwards to the base controller.
 */
namespace MatchThree
{
    public class PageController : PageControllerBase
    {
    	public override void InitializePage (PageViewModel viewModel)
    	{
    	    base.InitializePage(viewModel);
    	}
    }
}
