/*
 * Opens the chosen popup on click; subscribing is what starts PopupManager's cold show sequence.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.Kernel;
using UniRx;
namespace MatchThree
{
	public class ShowPopupButton : uFrameComponent, IPointerClickHandler
  {
    public PopupEnum popUpEnum;

    public virtual void OnPointerClick(PointerEventData eventData)
    {
      PopupManager.Instance.ShowPopup(popUpEnum).Subscribe();
    }

  }
}
