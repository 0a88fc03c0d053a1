/*
 * Declares a view component that adds no members or bindings of its own.
 */
namespace MatchThree
{
    using UnityEngine;
	using uFrame.MVVM;
	using uFrame.MVVM.Bindings;

	public class VolumeSliderComponentBase : ViewComponent
    {
    }
}
