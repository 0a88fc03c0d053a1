/*
 * Tracks the cell grid of one puzzle level and checks where items can go. ResetMap builds Map from
 * the descriptor's flags, BoardAtMoves replays placements onto it, and DragValidPoints reuses that
 * replay to test one more placement. Every replay overwrites Map, so it reflects only the latest
 * call.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class HexaBlockPuzzleBoard
{
    public HexaBlockPuzzleBoard(HexaBlockPuzzleLevel Descriptor)
    {
        this.Descriptor = Descriptor;
    }

    // Field
    public HexaBlockPuzzleLevel Descriptor;
    /// <summary>
    /// Null until ResetMap runs and indexed [column, row]. Free cells hold 0, and a cell filled by
    /// item k holds k + 1.
    /// </summary>
    public int[,] Map;

    public int this[Point point]
    {
        get { return Map[point.Col, point.Row]; }
        set
        {
            Map[point.Col, point.Row] = value;
        }
    }

    public void ResetMap()
    {
        var _Map = Descriptor.Map;

        Map = new int[_Map.GetLength(0), _Map.GetLength(1)];

        Map.Populate(-1);
        for (var i = 0; i < _Map.GetLength(0); i++)
        {
            for (var j = 0; j < _Map.GetLength(1); j++)
            {
                // Only cells flagged true become free (0); the rest keep the fill from
                // Populate(-1), so placement checks treat them as taken.
                if (_Map[i, j])
                {
                    Map[i, j] = 0;
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds Map from scratch and replays only Place moves, in order. A move touching an
    /// off-grid, blocked or filled cell is logged and skipped, and the board keeps its earlier
    /// state. Returns the replayed Map.
    /// </summary>
    public int[,] BoardAtMoves(IEnumerable<HexaBlockPuzzleMove> Moves)
    {
        ResetMap();

        foreach (var move in Moves)
        {
            if (move.MoveType == MatchThree.HexaSkillEnum.None)
            {
                var item = Descriptor.HexaItems[move.ItemIndex];
                List<HexaPoint> Points = item.PlacePoints(move.PlacePoint.ToPoint().CloneHexa());

                bool isInvalid = Points.Any(x => Map.OutOfRange(x) || Map.GetAtPoint(x) != 0);

                if (!isInvalid)
                {
                    foreach (var point in Points)
                    {
                        // Storing ItemIndex + 1 keeps item 0 distinct from a free cell: item 0
                        // writes 1, item 3 writes 4.
                        Map.SetAtPoint(point, move.ItemIndex + 1);
                    }
                }
                else
                {
                    Debug.LogError("Invalid place");
                }
            }
        }

        return Map;
    }

    /// <summary>
    /// Gives the cells a move would cover without checking them against Map.
    /// </summary>
    public List<HexaPoint> PlacePointsOfItem(HexaBlockPuzzleMove move)
    {
        var item = Descriptor.HexaItems[move.ItemIndex];

        List<HexaPoint> Points = item.PlacePoints(move.PlacePoint.ToPoint().CloneHexa());

        return Points;
    }

    public List<HexaPoint> DragValidPoints(List<HexaBlockPuzzleMove> currentMoves, HexaBlockPuzzleMove newMove)
    {
        // Replaying the current moves rebuilds Map, so the check below sees the board before
        // newMove; Map stays in that state afterwards.
        BoardAtMoves(currentMoves);

        var item = Descriptor.HexaItems[newMove.ItemIndex];
        List<HexaPoint> Points = item.PlacePoints(newMove.PlacePoint.ToPoint().CloneHexa());

        bool isInvalid = Points.Any(x => Map.OutOfRange(x) || Map.GetAtPoint(x) != 0);

        if (!isInvalid)
        {
            return Points;
        }

        // Null, not an empty list, signals that some cell is off the grid, blocked or filled.
        return null;
    }
}
