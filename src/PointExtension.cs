using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

/// <summary>
/// Grid arrays here are indexed [Col, Row]: GetLength(0) counts columns and GetLength(1) counts
/// rows.
/// </summary>
public static class PointExtension
{

    #region Merge Map

    /// <summary>
    /// Add small map into big one from the starting point.
    /// </summary>
    /// <param name="Map"></param>
    /// <param name="miniMap"></param>
    /// <param name="startPoint"></param>
    /// <returns> Return false if conflicting (can not add). Return true if Big map is updated </returns>
    public static bool Merge(this bool[,] Map, bool[,] miniMap, Point startPoint)
    {
        // Conflicts are checked before any write, so on false the map is left untouched.
        // miniMap[i, j] lands on Map[startPoint.Col + i, startPoint.Row + j].
        if (!ConflictWith(Map, miniMap, startPoint))
        {
            for (int i = 0; i < miniMap.GetLength(0); i++)
            {
                for (int j = 0; j < miniMap.GetLength(1); j++)
                {
                    int col = startPoint.Col + i;
                    int row = startPoint.Row + j;
                    // Only true mini cells change the map; false mini cells never clear a true map
                    // cell.
                    if (Map[col, row] == false && miniMap[i, j] == true)
                    {
                        Map[col, row] = true;
                    }
                }
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// Add mini map to Map from StartPoint. Return true if success. Return false if conflicting
    /// </summary>
    /// <param name="map"></param>
    /// <param name="miniMap"></param>
    /// <returns></returns>
    public static bool AddMap(this bool[,] map, bool[,] miniMap, Point startPoint)
    {
        // Checks and writes in one pass, so when it returns false, cells written before the
        // failing cell stay true. Merge checks first and writes nothing on failure.
        for (int i = 0; i < miniMap.GetLength(0); i++)
        {
            for (int j = 0; j < miniMap.GetLength(1); j++)
            {
                int col = startPoint.Col + i;
                int row = startPoint.Row + j;

                // If it's out of the bound of map

                if (col < 0 || row < 0  || col >= map.GetLength(0) || row >= map.GetLength(1))
                {
                    return false;
                }

                // If mini maps conflicts with original map
                if ( map[col, row] == true && miniMap[i, j] == true)
                {
                    return false;
                }
                else if (map[col, row] == false && miniMap[i, j] == true)
                {
                    // Update big map
                    map[col, row] = true;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Return true if it the given miniMap conflicts the Map at the StartPoint
    /// </summary>
    /// <param name="Map"></param>
    /// <param name="miniMap"></param>
    /// <param name="startPoint"></param>
    /// <returns></returns>
    public static bool ConflictWith(this bool[,] Map, bool[,] miniMap, Point startPoint)
    {

        // True when any part of the mini map rectangle falls outside Map, or a true mini cell
        // lands on a true map cell.
        for (int i = 0; i < miniMap.GetLength(0); i++)
        {
            for (int j = 0; j < miniMap.GetLength(1); j++)
            {
                // The whole rectangle must fit even where mini cells are false: a 3x3 mini map at
                // column 8 of a 10-column map fails at column 10.
                int col = startPoint.Col + i;
                int row = startPoint.Row + j;

                // If it's out of the bound of map
                if (col < 0  || row < 0   || col >= Map.GetLength(0) || row >= Map.GetLength(1))
                {
                    return true;
                }

                // If mini maps conflicts with original map
                if (Map[col, row] == true && miniMap[i, j] == true)
                {
                    return true;
                }
            }
        }

        return false;
    }

    #endregion

    #region int value

    /// <summary>
    /// Add small map into big one from the starting point. CAN NOT OVERRIDE
    /// </summary>
    /// <param name="Map"></param>
    /// <param name="miniMap"></param>
    /// <param name="startPoint"></param>
    /// <returns> Return false if conflicting (can not add). Return true if Big map is updated </returns>
    public static bool Merge(this int[,] map, int[,] miniMap, Point startPoint)
    {
        // A positive value marks a taken cell. Conflicts are checked before writing, so false
        // leaves the map unchanged.
        if (!ConflictWith(map, miniMap, startPoint))
        {
            for (int i = 0; i < miniMap.GetLength(0); i++)
            {
                for (int j = 0; j < miniMap.GetLength(1); j++)
                {
                    int col = startPoint.Col + i;
                    int row = startPoint.Row + j;
                    // Only positive mini values are copied; zero or negative mini cells never
                    // overwrite the map.
                    if (map[col, row] <= 0 && miniMap[i, j] > 0)
                    {
                        map[col, row] = miniMap[i, j];
                    }
                }
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// Add mini map to Map from StartPoint. Return true if success. Return false if conflicting
    /// </summary>
    /// <param name="map"></param>
    /// <param name="miniMap"></param>
    /// <returns></returns>
    public static bool AddMap(this int[,] map, int[,] miniMap, Point startPoint)
    {
        // Only positive map cells count as taken here, so a zero or negative cell under a positive
        // mini cell is overwritten. Cells written before a failing cell stay written.
        for (int i = 0; i < miniMap.GetLength(0); i++)
        {
            for (int j = 0; j < miniMap.GetLength(1); j++)
            {
                int col = startPoint.Col + i;
                int row = startPoint.Row + j;

                // If it's out of the bound of map
                if (col < 0 || row < 0 || col >= map.GetLength(0) || row >= map.GetLength(1))
                {
                    return false;
                }

                // If mini maps conflicts with original map
                if (map[col, row] > 0 && miniMap[i, j] > 0)
                {
                    return false;
                }
                else if (map[col, row] <= 0 && miniMap[i, j] > 0)
                {
                    // Update big map
                    map[col, row] = miniMap[i, j];
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Return true if it the given miniMap conflicts the Map at the StartPoint
    /// </summary>
    /// <param name="Map"></param>
    /// <param name="miniMap"></param>
    /// <param name="startPoint"></param>
    /// <returns></returns>
    public static bool ConflictWith(this int[,] map, int[,] miniMap, Point startPoint)
    {
        // Any nonzero map cell, negative included, blocks a positive mini cell; mini cells of zero
        // or less never conflict. Out-of-range cells conflict as in the bool version.
        for (int i = 0; i < miniMap.GetLength(0); i++)
        {
            for (int j = 0; j < miniMap.GetLength(1); j++)
            {
                int col = startPoint.Col + i;
                int row = startPoint.Row + j;

                // If it's out of the bound of map
                if (col < 0 || row < 0 || col >= map.GetLength(0) || row >= map.GetLength(1))
                {
                    return true;
                }

                // If mini maps conflicts with original map
                if (map[col, row] != 0 && miniMap[i, j] > 0)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// A point outside the array throws IndexOutOfRangeException; check OutOfRange first when
    /// unsure.
    /// </summary>
    public static void SetAtPoint<T>(this T[,] arr, Point point, T value)
    {
        arr[point.Col, point.Row] = value;
    }

    public static T GetAtPoint<T>(this T[,] arr, Point point)
    {
        return arr[point.Col, point.Row];
    }

    /// <summary>
    /// Return true if the point is OUT OF RANGE of the Array
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="arr"></param>
    /// <param name="point"></param>
    /// <returns></returns>
    public static bool OutOfRange<T>(this T[,] arr, Point point)
    {
        return point.Col < 0 ||
               point.Row < 0 ||
               point.Col >= arr.GetLength(0) ||
               point.Row >= arr.GetLength(1);
    }
    #endregion

    #region bool value

    public static bool GetAtPoint(this bool[,] arr, Point point)
    {
        return arr[point.Col, point.Row];
    }

    #endregion

    #region Array / List Methods

    // A flat list of 32 elements that we need to turn it to 8x4 2D array: numCols = 8 
    public static T[,] To2DArray<T>(this T[] arr, int nCols)
    {
        // The multiplication calculate numRows
        if ((arr.Length % nCols) != 0)
        {
            // The mismatch is only logged. numRows rounds down, so the trailing elements then
            // reach row numRows and throw IndexOutOfRangeException. An nCols of zero throws
            // DivideByZeroException at the check.
            Debug.LogError("Array size is not valid - Must be mutiple of " + nCols + " :" + arr.Length);
        }

        // Elements fill one row before the next: 32 elements with nCols 8 give an [8, 4] array,
        // and element 10 goes to column 2, row 1.
        int numRows = arr.Length / nCols;

        T[,] twoDArray = new T[nCols, numRows];

        for (int i = 0; i < arr.Length; i++)
        {
            int col = i % nCols;
            int row = Mathf.FloorToInt((i * 1.0f) / nCols);
            twoDArray[col, row] = arr[i];
        }

        return twoDArray;
    }

    // A flat list of 32 elements that we need to turn it to 8x4 2D array: numCols = 8 
    public static T[,] To2DArray<T>(this List<T> arr, int nCols)
    {
        // The multiplication calculate numRows
        if ((arr.Count % nCols) != 0)
        {
            Debug.LogError("Array size is not valid - Must be mutiple of " + nCols + " :" + arr.Count);
        }

        // Same layout and length rule as the array overload.
        int numRows = arr.Count / nCols;

        T[,] twoDArray = new T[nCols, numRows];

        for (int i = 0; i < arr.Count; i++)
        {
            int col = i % nCols;
            int row = Mathf.FloorToInt((i * 1.0f) / nCols);
            twoDArray[col, row] = arr[i];
        }

        return twoDArray;
    }

    /// <summary>
    /// Loop through the row or col and check if it only has given value
    /// </summary>
    /// <param name="arr"></param>
    /// <param name="Col"></param>
    /// <param name="Row"></param>
    /// <param name="value"></param>
    /// <returns> </returns>
    public static bool AllAre(this int[,] arr, int Col, int Row, int value)
    {
        // Col == -1 checks every column of row Row; Row == -1 checks every cell of column Col.
        // With neither set to -1 the result is false; with both -1 the row index -1 throws.
        if (Col == -1)
        {
            for(int j = 0; j < arr.GetLength(0); j++)
            {
                if (arr[j, Row] != value)
                    return false;
            }

            return true;
        }

        if (Row == -1)
        {
            for (int j = 0; j < arr.GetLength(1); j++)
            {
                if (arr[Col, j] != value)
                    return false;
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// Loop through the row or col and check if it only has given value
    /// </summary>
    /// <param name="arr"></param>
    /// <param name="Col"></param>
    /// <param name="Row"></param>
    /// <param name="value"></param>
    /// <returns> </returns>
    public static bool AllAre(this bool[,] arr, int Col, int Row, bool value)
    {
        // Same -1 convention as the int overload.
        if (Col == -1)
        {
            for (int j = 0; j < arr.GetLength(0); j++)
            {
                
                if (arr[j, Row] != value)
                    return false;
            }

            return true;
        }

        if (Row == -1)
        {
            for (int j = 0; j < arr.GetLength(1); j++)
            {
                if (arr[Col, j] != value)
                    return false;
            }

            return true;
        }

        return false;
    }

    public static bool AnyIs(this int[,] arr, int value)
    {
        for (int i = 0; i < arr.GetLength(0); i++)
        {
            for (int j = 0; j < arr.GetLength(1); j++)
            {
                if (arr[i, j] == value)
                    return true;
            }
        }

        return false;
    }

    public static bool AnyIs(this bool[,] arr, bool value)
    {
        for (int i = 0; i < arr.GetLength(0); i++)
        {
            for (int j = 0; j < arr.GetLength(1); j++)
            {
                if (arr[i, j] == value)
                    return true;
            }
        }

        return false;
    }

    public static int CountValue(this int[,] arr, int value)
    {
        int result = 0;

        for (int i = 0; i < arr.GetLength(0); i++)
        {
            for (int j = 0; j < arr.GetLength(1); j++)
            {
                if (arr[i, j] == value)
                    result++;
            }
        }

        return result;
    }

    public static int CountValue(this bool[,] arr, bool value)
    {
        int result = 0;

        for (int i = 0; i < arr.GetLength(0); i++)
        {
            for (int j = 0; j < arr.GetLength(1); j++)
            {
                if (arr[i, j] == value)
                    result++;
            }
        }

        return result;
    }

    /// <summary>
    /// Random.Range with int arguments excludes the maximum, so the index stays within the list. An
    /// empty list throws.
    /// </summary>
    public static T TakeRandom<T>(this List<T> list)
    {
        return list[UnityEngine.Random.Range(0, list.Count)];
    }

    public static void Populate<T>(this List<T> list, T value)
    {
        for (int i = 0; i < list.Count; i++)
        {
            list[i] = value;
        }
    }

    public static void Populate<T>(this T[] arr, T value)
    {
        for (int i = 0; i < arr.Length; i++)
        {
            arr[i] = value;
        }
    }

    public static void Populate<T>(this T[,] arr, T value)
    {
        for (int i = 0; i < arr.GetLength(0); i++)
        {
            for (int j = 0; j < arr.GetLength(1); j++)
            {
                arr[i, j] = value;
            }
        }
    }

    /// <summary>
    /// Set all the value in that row or col to given value. IGNORE OTHERS VALUE IN THE ARR
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="arr"></param>
    /// <param name="Col"></param>
    /// <param name="Row"></param>
    /// <param name="value"></param>
    public static void Populate<T>(this T[,] arr, int Col, int Row, T value)
    {
        // A negative Col or Row skips that axis; with both set, a full column and a full row are
        // written, crossing at [Col, Row].
        if (Col >= 0)
        {
            for(int i = 0; i <arr.GetLength(1); i++)
                arr[Col, i] = value;
        }

        if (Row >= 0)
        {
            for (int i = 0; i < arr.GetLength(0); i++)
                arr[i, Row] = value;
        }
    }

    // Given Map, nCols and nRows => turn into 2D Map
    public static T[,] To2D<T>(this T[] map, int nCols, int nRows)
    {
        // Unlike To2DArray, a length other than nCols * nRows returns null after the log, so
        // callers must check for null.
        if ((map.Length) != (nCols * nRows))
        {
            Debug.LogError(String.Format("Length of array is not equal {0} != {1} * {2}", map.Length, nCols, nRows));
            return null;
        }

        T[,] twoDMap = new T[nCols, nRows];

        for (int i = 0; i < map.Length; i++)
        {
            int col = i % nCols;
            // i / nCols is integer division, so the ceiling has no effect. Example: nCols 3 and i
            // 7 give column 1, row 2.
            int row = Mathf.CeilToInt(i / nCols);

            twoDMap[col, row] = map[i];
        }   

        return twoDMap;
    }

    /// <summary>
    /// Same layout and null result as the generic To2D.
    /// </summary>
    public static bool[,] To2D( this bool[] Map, int nCols, int nRows )
    {
        if( (Map.Length) != (nCols*nRows)  )
        {
            Debug.LogError(String.Format("Length of array is not equal {0} != {1} * {2}", Map.Length, nCols, nRows));
            return null;
        }

        bool[,] twoDMap = new bool[nCols, nRows];

        for( int i = 0; i < Map.Length; i++)
        {
            int col = i%nCols;
            int row = Mathf.CeilToInt(i/nCols);

            twoDMap[col, row] = Map[i];
        }

        return twoDMap;
    }

    /// <summary>
    /// Fill the points to max and min point. Return the bool map
    /// </summary>
    /// <param name="points"></param>
    /// <returns> return the bool map </returns>
    public static bool[,] ToFillMap(this List<Point> points)
    {
        // Builds the bounding box of the points, shifted so the smallest column and row become
        // index 0. Only listed points are set; gaps inside the box stay false. Example: (2, 5) and
        // (4, 6) give a [3, 2] map with [0, 0] and [2, 1] set. An empty list makes Min throw
        // InvalidOperationException.
        int minCol = points.Min(x => x.Col);
        int maxCol = points.Max(x => x.Col);
        int minRow = points.Min(x => x.Row);
        int maxRow = points.Max(x => x.Row);

        bool[,] map = new bool[maxCol - minCol + 1, maxRow - minRow + 1];

        foreach(Point p in points)
        {
            map[p.Col - minCol, p.Row - minRow] = true;
        }

        return map;
    }

    /// <summary>
    /// Fill the points to max and min point. Return the bool map
    /// </summary>
    /// <param name="points"></param>
    /// <returns> return the bool map </returns>
    public static bool[,] ToFillMap(this List<HexaPoint> points)
    {
        // Same as the Point overload, using HexaPoint Col and Row directly as array indexes.
        int minCol = points.Min(x => x.Col);
        int maxCol = points.Max(x => x.Col);
        int minRow = points.Min(x => x.Row);
        int maxRow = points.Max(x => x.Row);

        bool[,] map = new bool[maxCol - minCol + 1, maxRow - minRow + 1];

        foreach (HexaPoint p in points)
        {
            map[p.Col - minCol, p.Row - minRow] = true;
        }

        return map;
    }

    #endregion

    #region Point

    public static Point GetPoint(this Vector2 position)
    {
        Vector2 bottomLeftPosition = default(Vector2);

        // This is the centre of cell (0, 0) for a TotalCols by TotalRows grid centred on the world
        // origin. Example: TotalCols 8 and PointSize.x 1 give x = -3.5.
        bottomLeftPosition.x = -Point.TotalCols / 2.0f * Point.PointSize.x + Point.PointSize.x / 2.0f;
        bottomLeftPosition.y = -Point.TotalRows / 2.0f * Point.PointSize.y + Point.PointSize.y / 2.0f;

        Point point = new Point();

        // Measured from that centre: with the numbers above, x -3.5 gives column 0 and x -2.5
        // gives column 1. Positions left of or below the grid give negative indexes and are not
        // clamped.
        point.Col = Mathf.FloorToInt( ( position.x - bottomLeftPosition.x ) / Point.PointSize.x  );
        point.Row = Mathf.FloorToInt( (position.y - bottomLeftPosition.y) / Point.PointSize.y );

        return point;
    }

    /// <summary>
    /// Duration is the distance in cells, sized by PointSize.x only, times timePerStep. Example: 2
    /// units with PointSize.x 0.5 is 4 cells, so at 0.1 per step it takes 0.4. A zero PointSize.x
    /// returns 0 instead of dividing by zero.
    /// </summary>
    public static float GetDuration(this Point point, Vector2 pos, float timePerStep)
    {
        if(Math.Abs(Point.PointSize.x) > 0)
            return Vector2.Distance(pos, point.GetPos()) / Point.PointSize.x * timePerStep;

        return 0;
    }

    #endregion

    #region Bitmask

    /// <summary>
    /// Input int to bitmask and get bit at index. Return true if that bit is 1, return false if that bit is 0
    /// </summary>
    /// <param name="byt"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    public static bool GetBit(this byte byt, int index)
    {
        // Get the bit at the position of index
        byte value = (byte)((1 << index));
        // Square the bit get AND
        byte filter = (byte)(byt & value);
        // return true of false
        return (filter != 0);
    }

    /// <summary>
    /// Passing -1 for either size uses Point.TotalCols; nRows only selects the branch and is never
    /// used in the split. Example: index 10 with nCols 4 gives 2 and 2.
    /// </summary>
    public static Point ToPoint(this int index, int nCols = -1, int nRows = -1)
    {
        if (nCols == -1 || nRows == -1)
        {
            return new Point(index % Point.TotalCols, Mathf.CeilToInt(index / Point.TotalCols));
        }
        else
        {
            return new Point(index % nCols, Mathf.CeilToInt(index / nCols));

        }
    }

    /// <summary>
    /// Same split and -1 rule as ToPoint.
    /// </summary>
    public static HexaPoint ToHexaPoint(this int index, int nCols = -1, int nRows = -1)
    {
        if (nCols == -1 || nRows == -1)
        {
            return new HexaPoint(index % Point.TotalCols, Mathf.CeilToInt(index / Point.TotalCols));
        }
        else
        {
            return new HexaPoint(index % nCols, Mathf.CeilToInt(index / nCols));
        }
    }

    /// <summary>
    /// Row-major: column 2, row 1 in a 4-column grid is index 6. Passing -1 for either size uses
    /// Point.TotalCols; nRows is never used in the sum.
    /// </summary>
    public static int ToIndex(this Point point, int nCols = -1, int nRows = -1)
    {
        if (nCols == -1 || nRows == -1)
        {
            return (point.Row * Point.TotalCols + point.Col);
        }
        else
        {
            return (point.Row * nCols + point.Col);
        }
    }

    /// <summary>
    /// Same formula and -1 rule as the Point overload.
    /// </summary>
    public static int ToIndex(int col, int row, int nCols = -1, int nRows = -1)
    {
        if (nCols == -1 || nRows == -1)
        {
            return (row * Point.TotalCols + col);
        }
        else
        {
            return (row * nCols + col);
        }
    }

    public static int ToIndexIn2D(this Point point, int nCols = -1, int nRows = -1)
    {
        if (nCols == -1 || nRows == -1)
        {
            return (point.Row * Point.TotalCols + point.Col);
        }
        else
        {
            return (point.Row * nCols + point.Col);
        }
    }

    #endregion

    #region Rotating

    /// <summary>
    /// Return a new bitmask that is rotated from the original bitmask, Angle is 0 - 3 : RotateAngle is times 90
    /// </summary>
    /// <param name="originBitmask"> The original bitmask that needs to be ratated </param>
    /// <param name="RotateAngle"> 0 = unchange , 1 = turn 90, 2 = turn 180, 3 = turn 270 </param>
    /// <returns></returns>
    public static int RotateBitmask(int originBitmask, int RotateAngle)
    {
        // Only bits 0 to 3 are kept, and bit i takes old bit (i + angle) % 4. Example: 3 (bits 0
        // and 1) becomes 9 at angle 1, 12 at angle 2 and 6 at angle 3. Convert.ToByte throws
        // OverflowException outside 0 to 255. Any other angle returns the input unchanged, higher
        // bits included.
        if (RotateAngle == 1)
        {
            return Convert.ToInt32(GetBit(Convert.ToByte(originBitmask), 1)) |
                Convert.ToInt32(GetBit(Convert.ToByte(originBitmask), 2)) << 1 |
                Convert.ToInt32(GetBit(Convert.ToByte(originBitmask), 3)) << 2 |
                Convert.ToInt32(GetBit(Convert.ToByte(originBitmask), 0)) << 3;
        }
        else if (RotateAngle == 2)
        {
            return Convert.ToInt32(GetBit(Convert.ToByte(originBitmask), 2)) |
                Convert.ToInt32(GetBit(Convert.ToByte(originBitmask), 3)) << 1 |
                Convert.ToInt32(GetBit(Convert.ToByte(originBitmask), 0)) << 2 |
                Convert.ToInt32(GetBit(Convert.ToByte(originBitmask), 1)) << 3;
        }
        else if (RotateAngle == 3)
        {
            return Convert.ToInt32(GetBit(Convert.ToByte(originBitmask), 3)) |
                Convert.ToInt32(GetBit(Convert.ToByte(originBitmask), 0)) << 1 |
                Convert.ToInt32(GetBit(Convert.ToByte(originBitmask), 1)) << 2 |
                Convert.ToInt32(GetBit(Convert.ToByte(originBitmask), 2)) << 3;
        }
        else
        {
            return originBitmask;
        }
    }

    /// <summary>
    /// Return the index after being rotated. RotateAngle from 0 - 3. Angle is RotateAngle * 90
    /// </summary>
    /// <returns></returns>
    public static int RotateIndex(int originIndex, int RotateAngle, int nUnit)
    {
        // nUnit is the side of a square grid, so the index is split and rebuilt row-major with
        // nUnit columns. Any angle other than 1 to 3 returns the same index.
        Point originPoint = originIndex.ToPoint(nUnit, nUnit);

        if (RotateAngle == 1)
        {
            return new Point(originPoint.Row, nUnit - 1 - originPoint.Col).ToIndex(nUnit, nUnit);
        }
        else if (RotateAngle == 2)
        {
            return new Point(nUnit - 1 - originPoint.Col, nUnit - 1 - originPoint.Row).ToIndex(nUnit, nUnit);
        }
        else if (RotateAngle == 3)
        {
            return new Point(nUnit - 1 - originPoint.Row, originPoint.Col).ToIndex(nUnit, nUnit);
        }
        else
        {
            return originPoint.ToIndex(nUnit, nUnit);
        }
    }

    /// <summary>
    /// Return the new point after being rotated. RotateAngle from 0-3. Angle is RotateAngle * 90
    /// </summary>
    /// <param name="originPoint"></param>
    /// <param name="RotateAngle"></param>
    /// <param name="nUnit"></param>
    /// <returns></returns>
    public static Point RotatePoint(Point originPoint, int RotateAngle, int nUnit)
    {
        // Same mapping as RotateIndex. Coordinates must lie in 0 to nUnit - 1 for the result to
        // stay on the grid.
        if (RotateAngle == 1)
        {
            return new Point(originPoint.Row, nUnit - 1 - originPoint.Col);
        }
        else if (RotateAngle == 2)
        {
            return new Point(nUnit - 1 - originPoint.Col, nUnit - 1 - originPoint.Row);
        }
        else if (RotateAngle == 3)
        {
            return new Point(nUnit - 1 - originPoint.Row, originPoint.Col);
        }
        else
        {
            return originPoint;
        }
    }

    #endregion
}
