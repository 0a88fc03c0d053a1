// Stand-in for TextMesh Pro: text components that hold their text.
using UnityEngine;

namespace TMPro
{
    public abstract class TMP_Text : MonoBehaviour
    {
        private string _text;

        public virtual string text
        {
            get { return _text; }
            set { _text = value; }
        }
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }
}
