/*
 * Binds a UI slider to the audio service volume property when attached to a MyServiceRootView, and
 * logs and does nothing otherwise.
 */
namespace MatchThree
{
    using UnityEngine;
	using uFrame.MVVM;
	using UniRx;
	using uFrame.Kernel;
	using uFrame.MVVM.Bindings;
	using UnityEngine.UI;

	public class VolumeSliderComponent : VolumeSliderComponentBase
    {
        public Slider VolumeSlider;
        public override void Bind(ViewBase view)
        {
            base.Bind(view);

            var rootView = view as MyServiceRootView;
            if (rootView == null)
            {
                print("Please set root view");
                return;
            }


            if (VolumeSlider != null)
            {
                // The slider is set to the current volume before binding, so it starts at the
                // stored value rather than its own default.
                VolumeSlider.value = rootView.MyAudioControllerService.VolumeProperty.Value;
                view.BindSliderToProperty(VolumeSlider, rootView.MyAudioControllerService.VolumeProperty);
            }
            else
            {
                MonoBehaviour.print("VolumeSlider not found");
            }
        }
    }
}
