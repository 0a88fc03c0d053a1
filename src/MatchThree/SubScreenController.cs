using uFrame.MVVM;
using UniRx;
using uFrame.IOC;

namespace MatchThree
{
    /// <summary>
    /// The Home button of any screen requests the menu screen; its Back button goes back as Escape
    /// does.
    /// </summary>
    public class SubScreenController : SubScreenControllerBase
    {
        public override void Home(SubScreenViewModel viewModel)
        {
            base.Home(viewModel);
            Publish(new RequestMainMenuScreenCommand()
            {
                ScreenType = typeof(MenuScreenViewModel),
            });
        }

        public override void Back(SubScreenViewModel viewModel)
        {
            base.Back(viewModel);
            Publish(new BackScreenCommand());
        }
    }
}
