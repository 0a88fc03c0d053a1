/*
 * Board queries for the jewel grid: an adjacency test, a flood fill over connected items of one
 * color, a placement check for insertions, and a check for any remaining move. Adjacency
 * everywhere means a StepDistance of exactly 1 between points. Every query scans board.Items
 * linearly, sometimes inside nested loops, so cost grows with the item count.
 */
using System.Collections.Generic;
using System.Linq;

namespace MatchThree
{
    public static class JewelsPopHelper
    {
        /// <summary>
        /// Returns true at the first block point at step distance 1 from point; an empty list gives
        /// false.
        /// </summary>
        public static bool IsAdjacentOfBlock(Point point, List<Point> blockPoints)
        {
            for (int i = 0; i < blockPoints.Count; i++)
            {
                if (blockPoints[i].StepDistance(point) == 1)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Collects the points of all items that share the color of the item at fromPoint and
        /// connect to it through chains of neighbors at step distance 1, including fromPoint
        /// itself; with no item at fromPoint the result is empty.
        /// </summary>
        public static List<Point> OilSpill(this JewelsPopBoard board, Point fromPoint)
        {
            List<Point> oilSpills = new List<Point>();
            var item = board.Items.Find(x => x.Point == fromPoint);
            var checkItems = board.Items.ToList();
            if (item != null)
            {
                oilSpills.Add(item.Point);
                checkItems.Remove(item);
                bool doCheck = true;
                // Runs whole passes until a pass adds nothing, because an item checked early in a
                // pass can become adjacent only after a later item in that pass joins.
                while (doCheck)
                {
                    doCheck = false;
                    for (int i = 0; i < checkItems.Count; i++)
                    {
                        if (checkItems[i].Color == item.Color &&
                            IsAdjacentOfBlock(checkItems[i].Point, oilSpills))
                        {
                            oilSpills.Add(checkItems[i].Point);
                            doCheck = true;
                        }
                    }
                    // Dropping already-matched items keeps any point from being added twice.
                    checkItems.RemoveAll(x => oilSpills.Contains(x.Point));
                }
            }
            return oilSpills.Select(x => x.Clone(false)).ToList();
        }

        public static bool CanInsertAt(this JewelsPopBoard board, int Col, int Row)
        {
            if (Col < 0 || Col >= board.nCols || Row >= board.nRows)
            {
                return false;
            }
            var colCount = board.Items.Count(x => x.Point.Col == Col);
            // filledCols counts the filled columns from the left up to the first empty one; with
            // columns 0 and 1 filled and column 2 empty, filledCols is 2.
            int filledCols = 0;
            for (int i = 0; i < board.nCols; i++)
            {
                if (board.Items.Count(x => x.Point.Col == i) > 0)
                {
                    filledCols = i + 1;
                }
                else
                {
                    break;
                }
            }

            // Row -1 asks for a new column, allowed only for a column inside the filled run while
            // spare columns remain; with nCols 6 and filledCols 4, Col 2 passes and Col 4 fails.
            if (Row == -1)
            {
                return Col < filledCols && filledCols < board.nCols;
            }
            else
            {
                // A cell insert needs room in the column, a column no further right than the first
                // empty one, and a row no higher than the stack top; with nRows 5 and 3 items in
                // the column, Row 3 passes and Row 4 fails.
                return colCount < board.nRows && Col <= filledCols && Row <= colCount;
            }
        }

        public static JewelsPopBoard AddInsertGroup(this JewelsPopBoard board, JewelsPopInsertGroup insertGroup)
        {

            return board;
        }

        /// <summary>
        /// True when any item has a same-colored neighbor at step distance 1; an empty board gives
        /// false.
        /// </summary>
        public static bool HaveMove(this JewelsPopBoard board)
        {
            foreach (var item in board.Items)
            {
                if (board.Items.Count(x => x.Color == item.Color && x.Point.StepDistance(item.Point) == 1) > 0)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
