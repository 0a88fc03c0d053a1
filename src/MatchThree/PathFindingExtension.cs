/*
 * Turns an ordered path into tiles whose Mask joins the directions toward the previous and next
 * points. The end tiles carry one direction, and a single-point path carries NONE.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MatchThree
{
    public static class PathFindingExtension
    {

        public static List<PathTile> GetPathTiles(this List<Point> Path)
        {
            List<PathTile> result = new List<PathTile>();

            for (int i = 0; i < Path.Count; i++)
            {
                PathTile tile = new PathTile();
                tile.Point = Path[i];

                PointDirection direction = PointDirection.NONE;

                if (i > 0)
                {
                    direction |= Point.GetDirection(Path[i], Path[i - 1]);
                }

                if (i < Path.Count - 1)
                {
                    direction |= Point.GetDirection(Path[i], Path[i + 1]);
                }

                // The joined flags are cut to a byte before storing.
                tile.Mask = (byte)direction;

                result.Add(tile);
            }


            return result;
        }

    }
}
