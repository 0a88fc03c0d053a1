/*
 * Stores a level's board size and pieces, builds the board occupancy grid, and packs the pieces
 * into a 16 by 6 spawn area. Validation, SpawnMap, SpawnMap2 and SpawnPoints all run the same
 * greedy pass: each piece, in list order, takes the first free cell where all its points fit,
 * scanning the first index and then the second, and the cells around it are then blocked.
 * SpawnMap2 and SpawnPoints run the pass twice, blocking leading columns the second time to spread
 * out the trailing free space. In this file only Validation sets HexaBlockItem.TotalCols; the
 * spawn methods rely on it being set before a piece's points are first built.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using MatchThree;

/// <summary>
/// Holds information about the Level for MatchThree.
/// </summary>
[System.Serializable]
public class HexaBlockPuzzleLevel : LevelBase
{
    /// <summary>
    /// Board size unit; the default 9 gives 17 columns and 17 rows.
    /// </summary>
    public int nUnit = 9;
    public List<HexaBlockItem> HexaItems = new List<HexaBlockItem>();

    public int nCols { get
        {
            return nUnit * 2 - 1;
        } }
    public int nRows { get
        {
            return nUnit * 2 - 1;
        } }
    /// <summary>
    /// Marks every cell covered by a non-Trick piece, or returns null when nUnit is below 1 and the
    /// size is not positive. Indices are converted with nCols directly rather than through the
    /// static TotalCols.
    /// </summary>
    public bool[,] Map
    {
        get
        {
            if (nCols > 0 && nRows > 0)
            {
                var map = new bool[nCols, nRows];
                foreach (var item in HexaItems)
                {
                    if (!item.Trick)
                    {
                        foreach (var point in item.PointsIn1D)
                        {
                            map.SetAtPoint(point.ToPoint(nCols, nCols), true);
                        }
                    }
                }
                return map;
            }
            return null;
        }
    }

    /// <summary>
    /// Deep-copies the pieces, so edits to the clone's items do not touch this level; of the base
    /// fields, only TimeLimit is set.
    /// </summary>
    public override LevelBase Clone()
    {
        var clone = new HexaBlockPuzzleLevel();
        clone.TimeLimit = TimeLimit;
        clone.nUnit = nUnit;
        clone.HexaItems = HexaItems.Select(x => x.Clone()).ToList();
        return clone;
    }
    /// <summary>
    /// No rotation is applied, so the result is the same as Clone.
    /// </summary>
    public override LevelBase CloneAndRotate()
    {
        return Clone();
    }
    public override bool Validation()
    {
        // Must come first, because each piece caches its points on first read using this width.
        HexaBlockItem.TotalCols = nUnit * 2 - 1;

        // A fresh all-zero grid: 0 means free, itemIndex + 1 marks a piece, and 99 marks a blocked
        // neighbor.
        var spawnMap = SpawnMapSize;

        for (var itemIndex = 0; itemIndex < HexaItems.Count; itemIndex++)
        {
            var item = HexaItems[itemIndex];

            var locked = false;
            for (var i = 0; i < spawnMap.GetLength(0); i++)
            {
                if (locked)
                {
                    break;
                }

                for (var j = 0; j < spawnMap.GetLength(1); j++)
                {
                    // Only a free cell can serve as the piece's root, and the scan stops at the
                    // first one where every point is in range and free.
                    if (spawnMap[i, j] == 0)
                    {
                        // The cell (i, j) is tried as the root, and PlacePoints adds the piece's
                        // relative offsets to it.
                        var point = new HexaPoint(i, j);
                        var placePoints = item.PlacePoints(point);
                        var isWrongPlacement = placePoints.Any(x =>
                        spawnMap.OutOfRange(x) || spawnMap.GetAtPoint(x) != 0
                        );
                        if (!isWrongPlacement)
                        {
                            foreach (var p in placePoints)
                            {
                                // Pieces are numbered from 1 so that 0 can mean free; for example,
                                // the third piece writes 3.
                                spawnMap.SetAtPoint(p, itemIndex + 1);
                            }
                           
                            // Free neighbors become 99, so no later piece can be placed directly
                            // next to this one.
                            foreach(var p in placePoints)
                            {
                                var adjacents = p.Adjacents(spawnMap);
                                foreach (var ad in adjacents)
                                {
                                    if (spawnMap.GetAtPoint(ad) == 0)
                                    {
                                        spawnMap.SetAtPoint(ad, 99);
                                    }
                                }
                            }

                            // Ends both scans for this piece after its first fit, so each piece is
                            // placed at most once.
                            locked = true;
                            break;
                        }
                    }
                }
            }

            // One piece with no valid spot fails the whole level, and later pieces are not tried.
            if (!locked)
            {
                return false;
            }


        }
        return true;
    }

    /// <summary>
    /// Each read returns a new zero-filled 16 by 6 array, so every pass starts empty and callers
    /// can change their copy freely.
    /// </summary>
    static int[,] SpawnMapSize
    {
        get {

            return new int[16, 6];
        }
    }
    /// <summary>
    /// Packs like Validation, but a piece that does not fit is logged and skipped without leaving
    /// any mark, and the grid is returned either way.
    /// </summary>
    public int[,] SpawnMap()
    {
        var spawnMap = SpawnMapSize;

        for (var itemIndex = 0; itemIndex < HexaItems.Count; itemIndex++)
        {
            var item = HexaItems[itemIndex];

            var locked = false;
            for (var i = 0; i < spawnMap.GetLength(0); i++)
            {
                if (locked)
                {
                    break;
                }
                
                for (var j = 0; j < spawnMap.GetLength(1); j++)
                {
                    if (spawnMap[i, j] == 0)
                    {
                        var point = new HexaPoint(i, j);
                        var placePoints = item.PlacePoints(point);
                        var isWrongPlacement = placePoints.Any(x => 
                             spawnMap.OutOfRange(x) || spawnMap.GetAtPoint(x) != 0
                        );
                        if (!isWrongPlacement)
                        {
                            foreach(var p in placePoints)
                            {
                                spawnMap.SetAtPoint(p, itemIndex + 1);
                            }

                            foreach (var p in placePoints)
                            {
                                var adjacents = p.Adjacents(spawnMap);
                                foreach (var ad in adjacents)
                                {
                                    if (spawnMap.GetAtPoint(ad) == 0)
                                    {
                                        spawnMap.SetAtPoint(ad, 99);
                                    }
                                }
                            }

                            locked = true;
                            break;
                        }
                    }
                }
            }


            if (!locked)
            {
                // Logs the failure and carries on with the next piece.
                Debug.LogError("There is not enough room");
            }
        }
        return spawnMap;
    }
    // remove some dummies
    public int[,] SpawnMap2()
    {
        var spawnMap = SpawnMapSize;

        for (var itemIndex = 0; itemIndex < HexaItems.Count; itemIndex++)
        {
            var item = HexaItems[itemIndex];

            var locked = false;
            for (var i = 0; i < spawnMap.GetLength(0); i++)
            {
                if (locked)
                {
                    break;
                }

                for (var j = 0; j < spawnMap.GetLength(1); j++)
                {
                    if (spawnMap[i, j] == 0)
                    {
                        var point = new HexaPoint(i, j);
                        var placePoints = item.PlacePoints(point);
                        var isWrongPlacement = placePoints.Any(x =>
                             spawnMap.OutOfRange(x) || spawnMap.GetAtPoint(x) != 0
                        );
                        if (!isWrongPlacement)
                        {
                            foreach (var p in placePoints)
                            {
                                spawnMap.SetAtPoint(p, itemIndex + 1);
                            }

                            foreach (var p in placePoints)
                            {
                                var adjacents = p.Adjacents(spawnMap);
                                foreach (var ad in adjacents)
                                {
                                    if (spawnMap.GetAtPoint(ad) == 0)
                                    {
                                        spawnMap.SetAtPoint(ad, 99);
                                    }
                                }
                            }

                            locked = true;
                            break;
                        }
                    }
                }
            }


            if (!locked)
            {
                Debug.LogError("There is not enough room");
            }
        }


        // Counts consecutive slices from the end of the first dimension that pass AllAre(i, -1,
        // 0), stopping at the first one that does not.
        var totalEmptyCols = 0;
        for(var i = spawnMap.GetLength(0)-1; i >= 0; i--)
        {
            if (spawnMap.AllAre(i, -1, 0))
            {
                totalEmptyCols++;
            }
            else
            {
                break;
            }
        }
        // Half the trailing run, rounded up: 5 gives 3, 4 gives 2, and 0 leaves the second pass
        // the same as the first.
        var removeCols = Mathf.CeilToInt((float)totalEmptyCols / 2);

        // Packing restarts on a new grid whose first removeCols slices are all 99, so every root
        // search begins after them and the whole layout moves along the first dimension.
        spawnMap = SpawnMapSize;
        for (var i = 0; i < removeCols; i++)
        {
            for (var j = 0; j < spawnMap.GetLength(1); j++)
            {
                spawnMap[i, j] = 99;
            }
        }

        for (var itemIndex = 0; itemIndex < HexaItems.Count; itemIndex++)
        {
            var item = HexaItems[itemIndex];

            var locked = false;
            for (var i = 0; i < spawnMap.GetLength(0); i++)
            {
                if (locked)
                {
                    break;
                }

                for (var j = 0; j < spawnMap.GetLength(1); j++)
                {
                    if (spawnMap[i, j] == 0)
                    {
                        var point = new HexaPoint(i, j);
                        var placePoints = item.PlacePoints(point);
                        var isWrongPlacement = placePoints.Any(x =>
                             spawnMap.OutOfRange(x) || spawnMap.GetAtPoint(x) != 0
                        );
                        if (!isWrongPlacement)
                        {
                            foreach (var p in placePoints)
                            {
                                spawnMap.SetAtPoint(p, itemIndex + 1);
                            }

                            foreach (var p in placePoints)
                            {
                                var adjacents = p.Adjacents(spawnMap);
                                foreach (var ad in adjacents)
                                {
                                    if (spawnMap.GetAtPoint(ad) == 0)
                                    {
                                        spawnMap.SetAtPoint(ad, 99);
                                    }
                                }
                            }

                            locked = true;
                            break;
                        }
                    }
                }
            }


            if (!locked)
            {
                // The shifted grid has less room, so a piece that fit in the first pass can still
                // fail here and be skipped.
                Debug.LogError("There is not enough room");
            }
        }

        return spawnMap;
    }
    /// <summary>
    /// Returns the root cell of each piece placed by the shifted second pass, in piece order. A
    /// piece that does not fit adds no entry, so list positions then stop matching HexaItems
    /// indices.
    /// </summary>
    public List<HexaPoint> SpawnPoints()
    {
        List<HexaPoint> spawnPoints = new List<HexaPoint>();
        var spawnMap = SpawnMapSize;

        for (var itemIndex = 0; itemIndex < HexaItems.Count; itemIndex++)
        {
            var item = HexaItems[itemIndex];

            var locked = false;
            for (var i = 0; i < spawnMap.GetLength(0); i++)
            {
                if (locked)
                {
                    break;
                }

                for (var j = 0; j < spawnMap.GetLength(1); j++)
                {
                    if (spawnMap[i, j] == 0)
                    {
                        var point = new HexaPoint(i, j);
                        var placePoints = item.PlacePoints(point);
                        var isWrongPlacement = placePoints.Any(x =>
                             spawnMap.OutOfRange(x) || spawnMap.GetAtPoint(x) != 0
                        );
                        if (!isWrongPlacement)
                        {

                            // Records the scanned root cell, which PlacePoints also appends as the
                            // piece's last point.
                            spawnPoints.Add(point);

                            foreach (var p in placePoints)
                            {
                                spawnMap.SetAtPoint(p, itemIndex + 1);
                            }

                            foreach (var p in placePoints)
                            {
                                var adjacents = p.Adjacents(spawnMap);
                                foreach (var ad in adjacents)
                                {
                                    if (spawnMap.GetAtPoint(ad) == 0)
                                    {
                                        spawnMap.SetAtPoint(ad, 99);
                                    }
                                }
                            }

                            locked = true;
                            break;
                        }
                    }
                }
            }


            if (!locked)
            {
                Debug.LogError("There is not enough room");
            }
        }

        // The first pass only measures trailing free space, so its roots are dropped.
        spawnPoints.Clear();

        var totalEmptyCols = 0;
        for (var i = spawnMap.GetLength(0) - 1; i >= 0; i--)
        {
            if (spawnMap.AllAre(i, -1, 0))
            {
                totalEmptyCols++;
            }
            else
            {
                break;
            }
        }
        var removeCols = Mathf.CeilToInt((float)totalEmptyCols / 2);

        spawnMap = SpawnMapSize;
        for (var i = 0; i < removeCols; i++)
        {
            for (var j = 0; j < spawnMap.GetLength(1); j++)
            {
                spawnMap[i, j] = 99;
            }
        }

        for (var itemIndex = 0; itemIndex < HexaItems.Count; itemIndex++)
        {
            var item = HexaItems[itemIndex];

            var locked = false;
            for (var i = 0; i < spawnMap.GetLength(0); i++)
            {
                if (locked)
                {
                    break;
                }

                for (var j = 0; j < spawnMap.GetLength(1); j++)
                {
                    if (spawnMap[i, j] == 0)
                    {
                        var point = new HexaPoint(i, j);
                        var placePoints = item.PlacePoints(point);
                        var isWrongPlacement = placePoints.Any(x =>
                             spawnMap.OutOfRange(x) || spawnMap.GetAtPoint(x) != 0
                        );
                        if (!isWrongPlacement)
                        {

                            // Roots from this second pass are the ones returned.
                            spawnPoints.Add(point);

                            foreach (var p in placePoints)
                            {
                                spawnMap.SetAtPoint(p, itemIndex + 1);
                            }

                            foreach (var p in placePoints)
                            {
                                var adjacents = p.Adjacents(spawnMap);
                                foreach (var ad in adjacents)
                                {
                                    if (spawnMap.GetAtPoint(ad) == 0)
                                    {
                                        spawnMap.SetAtPoint(ad, 99);
                                    }
                                }
                            }

                            locked = true;
                            break;
                        }
                    }
                }
            }


            if (!locked)
            {
                Debug.LogError("There is not enough room");
            }
        }
        return spawnPoints; 
    }
}
