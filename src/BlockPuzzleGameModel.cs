/*
 * Data for the block puzzle: board tiles with a point, slot type and value; tray piece shapes kept
 * as a flat bool array with Col and Row; and a level that holds lists of both. The level's copy
 * methods clone every tile and piece, so a copy's lists can be changed without touching the
 * source.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using MatchThree;

[System.Serializable]
public class BlockPuzzleTile
{
    public Point Point;
    public BlockPuzzleSlotType SlotType;
    public int Value;

    public BlockPuzzleTile Clone()
    {
        return new BlockPuzzleTile()
        {
            Point = this.Point.Clone(false),
            SlotType = this.SlotType,
            Value = this.Value,
        };
    }
}
[System.Serializable]
public class BlockPuzzleItem
{
    public int Col;
    public int Row;
    public bool[] Points;

    public bool[,] Map
    {
        get
        {
            // Rebuilt from Points on every access, so changes to Points show up the next time Map
            // is read.
            return Points.To2D(Col, Row);
        }
    }

    public BlockPuzzleItem Clone()
    {
        // ToList().ToArray() makes a new array, so the copy's Points are not shared with the
        // source.
        return new BlockPuzzleItem()
        {
            Col = this.Col,
            Row = this.Row,
            Points = this.Points.ToList().ToArray()
        };
    }
}

[System.Serializable]
public class BlockPuzzleLevel : LevelBase
{
    /// <summary>
    /// Pool of shapes that the board controller's BP_Spawn filters and draws from.
    /// </summary>
    public static List<BlockPuzzleItem> StandardItems;
    public int nCols = 10;
    public int nRows = 10;
    public List<BlockPuzzleTile> Tiles = new List<BlockPuzzleTile>();
    public List<BlockPuzzleItem> SpawnItems = new List<BlockPuzzleItem>();

    /// <summary>
    /// The board controller sizes the play grid from this, not from a level's nCols and nRows.
    /// </summary>
    public static Point PlayBoardSize = new Point(10, 10);

    public override LevelBase Clone()
    {
        // Copies TimeLimit, the grid size and deep copies of tiles and spawn items; no other
        // LevelBase fields are set on the copy.
        return new BlockPuzzleLevel()
        {
            TimeLimit = this.TimeLimit,
            nCols = this.nCols,
            nRows = this.nRows,
            Tiles = this.Tiles.Select(x => x.Clone()).ToList(),
            SpawnItems = this.SpawnItems.Select(x => x.Clone()).ToList()
        };
    }

    public override LevelBase CloneAndRotate()
    {
        // Returns an unrotated copy.
        return Clone();
    }
}
