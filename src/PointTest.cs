/*
 * Sizes and places an image at the board cell in Point when Init is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class PointTest : MonoBehaviour
{
  public Vector2 BoardSize;
  public Point Point;
  public Image Img;
  public void Init()
  {
    Img.rectTransform.sizeDelta = Point.PointSize;
    Img.transform.localPosition = Point.GetPos();
  }
}
