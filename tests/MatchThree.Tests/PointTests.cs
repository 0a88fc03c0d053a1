/*
 * Checks the grid helpers: cell-to-position and index mapping, value equality of points, flood
 * fill over adjacency, boolean-map placement, quarter-turn rotation and bounding maps. Only the
 * first fact depends on the static board size and cell size, which it writes itself.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace MatchThree.Tests
{
    /// <summary>
    /// In the engine collection, which xUnit never runs in parallel with itself, since the first
    /// fact writes static board settings.
    /// </summary>
    [Collection("engine")]
    public class PointTests
    {
        [Fact]
        public void CellToPositionAndBack()
        {
            Point.TotalCols = 10;
            Point.TotalRows = 10;
            Point.PointSize = new Vector2(100, 100);
            var cell = new Point(3, 7);
            var pos = cell.GetPos();
            // With 100 units per cell, column 3 of 10 lies 1.5 cells left of the origin and row 7
            // lies 2.5 cells above it.
            Assert.Equal(-150f, pos.x);
            Assert.Equal(250f, pos.y);
            // The board view asks for the cell half a cell right of and above the dragged position.
            Assert.Equal(cell, ((Vector2)(pos + new Vector3(50, 50))).GetPoint());
            // Going 51 units back passes the half-cell margin into column 2, row 6.
            Assert.Equal(new Point(2, 6), ((Vector2)(pos + new Vector3(-51, -51))).GetPoint());
            // 73 is row 7 times 10 plus column 3.
            Assert.Equal(73, cell.ToIndex(10, 10));
            Assert.Equal(73, cell.ToIndexIn2D(10, 8));
            Assert.Equal(cell, 73.ToPoint(10, 10));
        }

        [Fact]
        public void EqualPointsAreOneKeyAndTheSpillCountsACellOnce()
        {
            Assert.Single(new HashSet<Point> { new Point(1, 1), new Point(1, 1) });
            var items = new List<PathItem>
            {
                new PathItem { Point = new Point(0, 0), Adjacents = { new Point(1, 0), new Point(0, 1) } },
                new PathItem { Point = new Point(1, 0), Adjacents = { new Point(1, 1) } },
                new PathItem { Point = new Point(0, 1), Adjacents = { new Point(1, 1) } },
                new PathItem { Point = new Point(1, 1) },
            };
            // (1,1) is reached from two neighbours but counted once, giving four.
            Assert.Equal(4, new PathFinding(items).OilSpill(new Point(0, 0)).Count);
        }

        [Fact]
        public void MergeLeavesTheMapUntouchedOnConflictWhileAddMapKeepsWhatItWrote()
        {
            var map = new bool[3, 3];
            map[2, 0] = true;
            var bar = new[,] { { true }, { true }, { true } }; // three columns, one row
            // Placed at (0,0), the bar covers row 0 and hits the set cell (2,0).
            Assert.True(map.ConflictWith(bar, new Point(0, 0)));
            Assert.False(map.Merge(bar, new Point(0, 0)));
            Assert.False(map[0, 0]);
            // AddMap also reports the conflict but keeps the free cells it wrote.
            Assert.False(map.AddMap(bar, new Point(0, 0)));
            Assert.True(map[0, 0] && map[1, 0]);
            Assert.True(map.ConflictWith(bar, new Point(1, 1)));   // out of the board
            Assert.True(map.Merge(bar, new Point(0, 2)));
            Assert.Equal(6, map.CountValue(true));
        }

        [Fact]
        public void RotationsGoRoundInQuarterTurns()
        {
            // Quarter turns take mask 0011 to 1001, 1100 and 0110.
            Assert.Equal(9, PointExtension.RotateBitmask(3, 1));
            Assert.Equal(12, PointExtension.RotateBitmask(3, 2));
            Assert.Equal(6, PointExtension.RotateBitmask(3, 3));
            var corner = new Point(0, 0);
            Assert.Equal(new Point(0, 2), PointExtension.RotatePoint(corner, 1, 3));
            Assert.Equal(new Point(2, 2), PointExtension.RotatePoint(corner, 2, 3));
            Assert.Equal(PointExtension.RotatePoint(corner, 3, 3).ToIndex(3, 3), PointExtension.RotateIndex(0, 3, 3));
        }

        [Fact]
        public void FillMapSpansThePointsFromTheLeastColumnAndRow()
        {
            var map = new List<Point> { new Point(2, 5), new Point(4, 6) }.ToFillMap();
            // Columns 2 to 4 give width 3, and rows 5 to 6 give height 2.
            Assert.Equal(3, map.GetLength(0));
            Assert.Equal(2, map.GetLength(1));
            Assert.True(map[0, 0] && map[2, 1] && !map[1, 0]);
        }
    }
}
