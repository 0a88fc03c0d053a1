// Stand-in for UnityEngine.UI: InputField, ScrollRect and the layout groups as plain holders of their state.
namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        public string text { get; set; } = "";
    }

    public class ScrollRect : MonoBehaviour
    {
        public RectTransform content { get; set; }
    }

    public class GridLayoutGroup : MonoBehaviour
    {
        public RectOffset padding { get; } = new RectOffset();
        public Vector2 cellSize { get; set; } = new Vector2(100, 100);
        public Vector2 spacing { get; }
    }
}
