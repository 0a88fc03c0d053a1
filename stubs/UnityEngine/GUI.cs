// Stand-in for UnityEngine: the immediate-mode GUI (nothing is drawn; the last label is kept in the Text of a root object "GUI").
namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft
    }

    public class GUIStyleState
    {
        public Color textColor { get; set; }
    }

    public class GUIStyle
    {
        public TextAnchor alignment { get; set; }
        public int fontSize { get; set; }
        public GUIStyleState normal { get; } = new GUIStyleState();
    }

    public static class GUI
    {
        private static UI.Text _label;

        public static void Label(Rect position, string text, GUIStyle style)
        {
            if (_label == null)
            {
                _label = new GameObject("GUI").AddComponent<UI.Text>();
                _label.raycastTarget = false;
            }
            _label.text = text;
        }
    }
}
