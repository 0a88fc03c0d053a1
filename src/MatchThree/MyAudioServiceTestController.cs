/*
 * Overrides initialization for the audio service test view model and only forwards it to the base
 * implementation.
 */
namespace MatchThree
{
    public class MyAudioServiceTestController : MyAudioServiceTestControllerBase
    {


        public MyAudioServiceTestController()
        {
            
        }

        public override void InitializeMyAudioServiceTest(MyAudioServiceTestViewModel viewModel)
        {
            base.InitializeMyAudioServiceTest(viewModel);
            
        }
    }
}
