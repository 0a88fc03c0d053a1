/*
 * Overrides initialization for the social test view model, forwarding it to the base
 * implementation with no additions.
 */
namespace MatchThree
{
    public class MySocialTestController : MySocialTestControllerBase
    {


        public MySocialTestController()
        {
            
        }

        public override void InitializeMySocialTest(MySocialTestViewModel viewModel)
        {
            base.InitializeMySocialTest(viewModel);
            
        }
    }
}
