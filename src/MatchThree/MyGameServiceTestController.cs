/*
 * Overrides initialization for the game service test view model, forwarding the view model
 * unchanged to the base implementation.
 */
namespace MatchThree
{
    public class MyGameServiceTestController : MyGameServiceTestControllerBase
    {


        public MyGameServiceTestController()
        {
            
        }

        public override void InitializeMyGameServiceTest(MyGameServiceTestViewModel viewModel)
        {
            base.InitializeMyGameServiceTest(viewModel);
            
        }
    }
}
