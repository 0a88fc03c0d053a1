// Stand-in for TextMesh Pro: text components that hold their text.
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : Text
    {
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }
}
