/*
 * Lays out a Cols by Rows grid of hexagon images inside this object's RectTransform, sized to fit.
 * Setup gathers child Images, writes grid and tile size into Point's static fields, then reuses or
 * creates one image per cell and places it with GetPosHexa. Those statics are global, so other
 * code using Point sees these values.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HexaBoardTest : MonoBehaviour
{
    public Sprite HexagonSprite;
    public List<Image> Images;

    public int Cols = 2;
    public int Rows = 2;

    public void Setup()
    {
        Images.Clear();

        for (int i = 0; i < transform.childCount; i++)
        {
            var image = transform.GetChild(i).GetComponent<Image>();
            if (image != null)
            {
                Images.Add(image);
            }
        }
        Point.TotalCols = Cols;
        Point.TotalRows = Rows;

        Point.PointSize = new Vector2(100f, 100f);
        var bSize = GetComponent<RectTransform>().rect.size;

        // Each axis divides by its count plus half a tile: with Cols 2 and a 400-wide rect, sizeX
        // is 400 / (2.5 * HexaRate).
        var sizeX = bSize.x * 1f / ((Point.TotalCols + 0.5f) * HexaPoint.HexaRate);
        var sizeY = bSize.y * 1f / ((Point.TotalRows + 0.5f) * HexaPoint.HexaRate);

        // Taking the smaller size keeps square tiles inside both width and height.
        var minSize = sizeX > sizeY ? sizeY : sizeX;

        Point.PointSize = new Vector2(minSize, minSize);

        foreach (var image in Images)
        {
            // Every image is hidden first; only those reused below are shown again, so leftovers
            // from a larger grid stay hidden.
            image.gameObject.SetActive(false);
        }

        int count = 0;

        for (int i = 0; i < Point.TotalCols; i++)
        {
            for (int j = 0; j < Point.TotalRows; j++)
            {
                var point = new HexaPoint(i, j);

                Image img = null;

                // Cells beyond the existing images get a new child, added to Images so the next
                // Setup reuses it.
                if (count >= Images.Count)
                {
                    var go = new GameObject();
                    go.name = "tile";
                    go.transform.SetParent(transform, false);
                    img = go.AddComponent<Image>();
                    Images.Add(img);
                }
                else
                {
                    img = Images[count];
                }
                img.gameObject.SetActive(true);
                img.sprite = HexagonSprite;

                img.rectTransform.sizeDelta = Point.PointSize;

                img.rectTransform.localPosition = point.GetPosHexa(MatchThree.PointAlign.Center);

                count++;
            }
        }
    }
}
