// Stand-in for UnityEngine.EventSystems: EventSystem with a flat hit-test of raycast targets, pointer data and the handler interfaces.
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem)
        {
        }

        public Vector2 position { get; set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IBeginDragHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; private set; }

        private void OnEnable()
        {
            if (current == null) current = this;
        }

        /// <summary>
        /// Hits are found by walking the hierarchy and testing each graphic's rect as centred on
        /// its position, with no pivot, rotation or masks, and are listed in reverse walk order,
        /// whereas Unity asks the canvases' raycasters and sorts the hits by depth.
        /// </summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            var hits = new List<GameObject>();
            foreach (var root in EngineLoop.Roots)
            {
                Collect(root, eventData.position, hits);
            }
            for (int i = hits.Count - 1; i >= 0; i--)
            {
                raycastResults.Add(new RaycastResult { gameObject = hits[i] });
            }
        }

        private static void Collect(GameObject gameObject, Vector2 point, List<GameObject> hits)
        {
            if (!gameObject.activeInHierarchy) return;
            foreach (var group in gameObject.GetComponents<CanvasGroup>())
            {
                if (group.enabled && !group.blocksRaycasts) return;
            }
            var graphic = gameObject.GetComponent<Graphic>();
            if (graphic != null && graphic.enabled && graphic.raycastTarget && Contains(graphic.rectTransform, point)) hits.Add(gameObject);
            foreach (var child in gameObject.transform.Children.ToArray())
            {
                Collect(child.gameObject, point, hits);
            }
        }

        private static bool Contains(RectTransform rect, Vector2 point)
        {
            var centre = rect.position;
            var scale = rect.lossyScale;
            float halfWidth = Mathf.Abs(rect.sizeDelta.x * scale.x) / 2;
            float halfHeight = Mathf.Abs(rect.sizeDelta.y * scale.y) / 2;
            return point.x >= centre.x - halfWidth && point.x <= centre.x + halfWidth && point.y >= centre.y - halfHeight && point.y <= centre.y + halfHeight;
        }
    }
}
