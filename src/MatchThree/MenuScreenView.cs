/*
 * View for the menu screen; its initialize and bind steps only run the base ones.
 */
using uFrame.MVVM;

namespace MatchThree
{
    public class MenuScreenView : MenuScreenViewBase
    {
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }
    }
}
