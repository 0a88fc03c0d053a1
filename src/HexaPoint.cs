using UnityEngine;
using MatchThree;

/// <summary>
/// Hexagon cell of a grid whose odd rows sit half a cell to the right of the even rows. Columns
/// are HexaRate * PointSize.x apart and rows 0.75 * PointSize.y, the pitch of a pointy-top
/// hexagon drawn in a PointSize square.
/// </summary>
[System.Serializable]
public class HexaPoint : Point
{
  /// <summary>
  /// Width of a hexagon to its height, sqrt(3) / 2.
  /// </summary>
  public static float HexaRate
  {
    get
    {
      return 0.86604f;
    }
  }

  public static Vector2 Gap { get; set; }

  public HexaPoint()
  {

  }

  public HexaPoint(int Col, int Row) : base(Col, Row)
  {

  }

  /// <summary>
  /// Like GetPos, the TotalCols by TotalRows grid is centred on the origin. With PointSize 100,
  /// TotalCols 2 and TotalRows 2, cell 0/0 is at (-64.95, -37.5) and cell 0/1 at (-21.65, 37.5).
  /// </summary>
  public Vector3 GetPosHexa(PointAlign align)
  {
    var stepX = PointSize.x * HexaRate + Gap.x;
    var stepY = PointSize.y * 0.75f + Gap.y;
    var rowOffset = (Row % 2 != 0) ? stepX / 2.0f : 0f;

    if (align == PointAlign.Center)
    {
      Vector3 _pos = Vector3.zero;
      _pos.x = (Col - (TotalCols - 0.5f) / 2.0f) * stepX + rowOffset;
      _pos.y = (Row - (TotalRows - 1) / 2.0f) * stepY;

      return _pos;
    }
    else if (align == PointAlign.BottomLeft)
    {
      return new Vector2(Col * stepX + rowOffset, Row * stepY);
    }
    else
    {
      Debug.LogError(align + " are not available");
      return Vector3.zero;
    }
  }

  /// <summary>
  /// Offset of p from root that keeps the shape when moved to a row of the other parity: Col holds
  /// the difference of the columns counted without the odd-row shift.
  /// </summary>
  public static HexaPoint GetRelativePoint(HexaPoint root, HexaPoint p)
  {
    return new HexaPoint(UnshiftedCol(p) - UnshiftedCol(root), p.Row - root.Row);
  }

  /// <summary>
  /// Inverse of GetRelativePoint: GetPointByRelative(root, GetRelativePoint(root, p)) equals p.
  /// </summary>
  public static HexaPoint GetPointByRelative(HexaPoint place, HexaPoint rel)
  {
    var row = place.Row + rel.Row;
    return new HexaPoint(UnshiftedCol(place) + rel.Col + (row - (row & 1)) / 2, row);
  }

  static int UnshiftedCol(HexaPoint p)
  {
    return p.Col - (p.Row - (p.Row & 1)) / 2;
  }
}
