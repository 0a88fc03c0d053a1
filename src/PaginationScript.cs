using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One page dot. The dot of the current page takes IndicatorColor, the others NormalColor.
/// </summary>
public class PaginationScript : MonoBehaviour
{
    public Color IndicatorColor = Color.white;
    public Color NormalColor = new Color(1f, 1f, 1f, 0.4f);

    public bool IsIndicator
    {
        set
        {
            var image = GetComponent<Image>();
            if (image != null)
            {
                image.color = value ? IndicatorColor : NormalColor;
            }
        }
    }
}
