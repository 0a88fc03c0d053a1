/*
 * Init can run many times: each call first destroys the tiles the previous call made, then builds
 * a new set from the given mask. The tiles are kept in _tiles only so the next call can remove
 * them.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MatchThree
{
    /// <summary>
    /// Board background: one copy of TilePrefab per true cell of the mask, placed and sized like a
    /// board tile.
    /// </summary>
    public class MaskTilesBoard : MonoBehaviour
    {
        public GameObject TilePrefab;

        private List<GameObject> _tiles = new List<GameObject>();

        public void Init(bool[,] mask)
        {
            // Destroy is deferred by Unity to the end of the frame, but clearing the list now
            // keeps old tiles out of later calls.
            foreach (var tile in _tiles)
            {
                Destroy(tile);
            }
            _tiles.Clear();

            for (int i = 0; i < mask.GetLength(0); i++)
            {
                for (int j = 0; j < mask.GetLength(1); j++)
                {
                    if (mask[i, j])
                    {
                        var tile = Instantiate(TilePrefab);
                        tile.transform.SetParent(transform);
                        // The first mask index becomes the point's first coordinate; for example
                        // mask[2,5] sits at new Point(2,5).GetPos().
                        tile.transform.localPosition = new Point(i, j).GetPos();
                        var rectTransform = tile.GetComponent<RectTransform>();
                        // A tile without a RectTransform keeps the prefab's own size.
                        if (rectTransform != null)
                        {
                            rectTransform.sizeDelta = Point.PointSize;
                        }
                        // Activated here, so the prefab itself may stay inactive in the scene.
                        tile.SetActive(true);
                        _tiles.Add(tile);
                    }
                }
            }
        }
    }
}
