// Stand-in for TextMesh Pro: text components that hold their text.
using UnityEngine.UI;

namespace TMPro
{
    public class TextMeshProUGUI : Text
    {
    }
}
