/*
 * Overrides initialization for the mobile ads test view model, adding nothing beyond forwarding to
 * the base implementation.
 */
namespace MatchThree
{
    public class MyGoogleMobileAdsTestController : MyGoogleMobileAdsTestControllerBase
    {


        public MyGoogleMobileAdsTestController()
        {
            
        }

        public override void InitializeMyGoogleMobileAdsTest(MyGoogleMobileAdsTestViewModel viewModel)
        {
            base.InitializeMyGoogleMobileAdsTest(viewModel);
            
        }
    }
}
