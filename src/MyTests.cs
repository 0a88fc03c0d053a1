/*
 * Lays out a Cols by Rows grid of hexagon images in this RectTransform. The hexagon size is chosen
 * so the grid fits.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MatchThree;

public class MyTests : MonoBehaviour
{
    public Sprite HexagonSprite;

    public List<Image> Images;
    public int Cols = 2;
    public int Rows = 2;
    public void Test()
    {
        
        Point.TotalCols = Cols;
        Point.TotalRows = Rows;

        Point.PointSize = new Vector2(100, 100);

        var size = gameObject.GetComponent<RectTransform>().rect.size;

        // Each axis gets half a cell of slack, and the smaller cell size wins. For example,
        // 500x400 with 4 columns and 3 rows gives 111.1 and 114.3, so 111.1.
        var wDelta = size.x * 1.0f / (Point.TotalCols + 0.5f);
        var hDelta = size.y * 1.0f / (Point.TotalRows + 0.5f);

        var finalDelta = wDelta > hDelta ? hDelta : wDelta;

        Point.PointSize = new Vector2(finalDelta, finalDelta);

        // Hides every pooled image first, so images left over from a larger grid stay hidden.
        foreach (var img in Images)
        {
            img.gameObject.SetActive(false);
        }

        var counter = 0;
        for (var i = 0; i < Point.TotalCols; i++)
        {
            for (var j = 0; j < Point.TotalRows; j++)
            {
                var hexPoint = new HexaPoint(i, j);

                Image image = null;

                // Grows the pool when the grid needs more images than exist; each new image is
                // kept for later calls.
                if (counter >= Images.Count)
                {
                    var tileGO = new GameObject();
                    tileGO.name = "tile";
                    tileGO.transform.SetParent(transform, false);
                    image = tileGO.AddComponent<Image>();
                    Images.Add(image);
                }
                else
                {
                    image = Images[counter];
                }

                image.gameObject.SetActive(true);
                
                image.sprite = HexagonSprite;
                image.rectTransform.sizeDelta = Point.PointSize;
                image.rectTransform.localPosition = hexPoint.GetPosHexa(PointAlign.Center);
                counter++;
            }
        }
    }
}
