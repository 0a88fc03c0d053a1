/*
 * Describes one puzzle piece as a list of 1D cell indices and, lazily with caching, derives its
 * hex points, a root point and the offsets of the other points from that root. PlacePoints uses
 * those offsets to stamp the piece at any cell, and ItemMap renders it as a small color grid. The
 * static TotalCols is shared by every piece and must be set before any piece's Points is first
 * read, because the converted points are cached and not rebuilt.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[System.Serializable]
public class HexaBlockItem
{
    // 1d representative of all nodes (same as min spanning tree)
    // RootPoint = min node
    public int[] PointsIn1D;
    /// <summary>
    /// Shared width used to turn each 1D index into a point; it stays -1 until a level sets it.
    /// </summary>
    public static int TotalCols = -1;

    public bool Trick = false;

    /// <summary>
    /// Copies only the indices and Trick; the cached point lists start empty in the copy and are
    /// rebuilt on first use.
    /// </summary>
    public HexaBlockItem Clone()
    {
        var output = new HexaBlockItem();

        output.PointsIn1D = this.PointsIn1D.ToArray();

        output.Trick = Trick;
        return output;
    }

    /// <summary>
    /// Both Col and Row return 0 for every piece.
    /// </summary>
    public int Col
    {
        get
        {
            return 0;
        }
    }

    public int Row
    {
        get
        {
            return 0;
        }
    }

    private List<HexaPoint> _points;
    public List<HexaPoint> Points {
        get {

            if (_points == null)
            {
                _points = PointsIn1D.ToList().Select(x => x.ToPoint(TotalCols, TotalCols).CloneHexa()).ToList();
            }

            return _points;
        }
    }
    private List<HexaPoint> _relativePoints;
    /// <summary>
    /// Holds an offset for every point except the root, so it has one entry fewer than Points.
    /// </summary>
    public List<HexaPoint> RelativePoints
    {
        get
        {
            if (_relativePoints == null)
            {
                _relativePoints = new List<HexaPoint>();
                for (var i = 0; i < Points.Count; i++)
                {
                    if (Points[i] != RootPoint)
                    {
                        _relativePoints.Add(HexaPoint.GetRelativePoint(RootPoint, Points[i]));
                    }
                }
            }
            return _relativePoints;
        }
    }

    public HexaPoint _rootPoint;
    /// <summary>
    /// Picks the point with the smallest Col, with ties broken by the smallest Row; a value already
    /// stored in the public _rootPoint field is used as is.
    /// </summary>
    public HexaPoint RootPoint
    {
        get
        {
            if (_rootPoint == null)
            {
                var _ordered = Points.OrderBy(x => x.Col).ThenBy(x => x.Row).ToList();
                _rootPoint = _ordered[0];
            }
            return _rootPoint;
        }
    }
    /// <summary>
    /// Rebuilds the piece around placePoint as its root, with the root appended last.
    /// </summary>
    public List<HexaPoint> PlacePoints(HexaPoint placePoint)
    {
        var placePoints = RelativePoints.Select(x => HexaPoint.GetPointByRelative(placePoint, x)).ToList();
        placePoints.Add(placePoint);

        return placePoints;
    }

    public int[,] ItemMap(int setColor, bool placeOnEvenRow = true)
    {
        var points = Points.Select(x => x.CloneHexa()).ToList();

        // An empty piece counts as starting on an odd row.
        bool hasEvenRow = points.Count > 0 ? points.Select(x => x.Row).Min() % 2 == 0 : false;


        // These shifts change copies, so the cached Points and RootPoint keep the piece's shape.
        if (!hasEvenRow)
        {
            if (placeOnEvenRow)
            {
                foreach (var point in points)
                {
                    if (point.Row % 2 == 0)
                        point.Col--;
                }
            }
        }

        if (!placeOnEvenRow)
        {
            if (hasEvenRow)
            {
                foreach (var point in points)
                {
                    if (point.Row % 2 == 0)
                        point.Col++;

                    if (point.Row % 2 == 1)
                        point.Col+=2;
                }
            }
        }

        var fillMap = points.ToFillMap();

        var map = new int[fillMap.GetLength(0), fillMap.GetLength(1)];

        // Filled cells become setColor and empty cells -1; for example, setColor 3 gives cells of
        // 3 or -1.
        for (var i = 0; i < fillMap.GetLength(0); i++)
        {
            for (var j = 0; j < fillMap.GetLength(1); j++)
            {
                if(fillMap[i,j])
                {
                    map[i, j] =  setColor;
                }
                else
                {
                    map[i,j] = -1;
                }
            }
        }

        return map;
    }
}
