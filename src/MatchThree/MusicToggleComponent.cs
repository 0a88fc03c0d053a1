/*
 * Binds a UI toggle both ways to the audio service's music flag and sets its starting state first.
 * The view must be a MyServiceRootView, or the component logs a message and binds nothing.
 */
namespace MatchThree
{
    using UnityEngine;
	using uFrame.MVVM;
	using UniRx;
	using uFrame.Kernel;
	using uFrame.MVVM.Bindings;
	using UnityEngine.UI;

	public class MusicToggleComponent : ViewComponent
    {
        public Toggle MusicToggle;
        public override void Bind(ViewBase view)
        {
            base.Bind(view);

            var rootView = view as MyServiceRootView;
            if (rootView == null)
            {
                print("Please set root view");
                return;
            }

            if (MusicToggle != null)
            {
                // Setting isOn before binding makes the toggle show the stored value at once.
                MusicToggle.isOn = rootView.MyAudioControllerService.MusicEnableProperty.Value;
                view.BindToggleToProperty(MusicToggle, rootView.MyAudioControllerService.MusicEnableProperty);
            }
            else
            {
                MonoBehaviour.print("MusicToggle not found");
            }
        }
    }
}
