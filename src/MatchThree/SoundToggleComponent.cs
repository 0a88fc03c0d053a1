/*
 * Binds a UI toggle both ways to the audio service's sound flag and sets its starting state first.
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

	public class SoundToggleComponent : ViewComponent
    {
        public Toggle SoundToggle;
        public override void Bind(ViewBase view)
        {
            base.Bind(view);

            var rootView = view as MyServiceRootView;
            if (rootView == null)
            {
                print("Please set root view");
                return;
            }

            if (SoundToggle != null)
            {
                // Setting isOn before binding makes the toggle show the stored value at once.
                SoundToggle.isOn = rootView.MyAudioControllerService.SoundEnableProperty.Value;
                view.BindToggleToProperty(SoundToggle, rootView.MyAudioControllerService.SoundEnableProperty);
            }
            else
            {
                MonoBehaviour.print("SoundToggle not found");
            }
        }
    }
}
