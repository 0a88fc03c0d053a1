using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Sits on a page that scrolls vertically inside a Snap2DScrollRect. While Active, a drag that is
/// more horizontal than vertical is handed to Snap2D, so it can change the page.
/// </summary>
public class VerticalScrollRect : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public Snap2DScrollRect Snap2D { get; set; }
    public bool Active { get; set; }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (Active)
        {
            Snap2D.OnBeginDrag(eventData);
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (Active)
        {
            var swipe = eventData.position - Snap2D.mouseDownPos;
            if (Mathf.Abs(swipe.x) > Mathf.Abs(swipe.y))
            {
                Snap2D.OnEndDrag(eventData);
            }
        }
    }
}
