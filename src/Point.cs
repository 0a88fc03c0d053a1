/*
 * Grid cell coordinate used by the board, with value equality, neighbour helpers and conversion to
 * local positions. All points share the static cell size and grid dimensions, which must be set
 * before GetPos returns sensible values. Row grows upward, matching both GetPos and GetDirection.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using MatchThree;

[Serializable]
public class Point
{
  public static Point Zero
  {
    get
    {
      return new Point(0, 0);
    }
  }
  /// <summary>
  /// Shared by every Point; a single board size applies at a time.
  /// </summary>
  public static Vector2 PointSize;
  public static int TotalCols;
  public static int TotalRows;

  public bool Tween;
  public int Col;
  public int Row;

  public Point()
  {

  }

  public Point(int Col, int Row)
  {
    this.Col = Col;
    this.Row = Row;

  }

  public virtual Vector3 GetPos()
  {
    Vector3 _pos = Vector3.zero;
    // Centres the grid on the origin: with 8 columns and cell width 100, column 0 gives
    // (-4+0)*100+50 = -350 and column 7 gives 350.
    _pos.x = (-TotalCols / 2.0f + Col) * PointSize.x + PointSize.x / 2.0f;
    _pos.y = (-TotalRows / 2.0f + Row) * PointSize.y + PointSize.y / 2.0f;

    return _pos;
  }

  public virtual Vector3 GetPos(PointAlign align)
  {
    if (align == PointAlign.Center)
    {
      Vector3 _pos = Vector3.zero;
      _pos.x = (-TotalCols / 2.0f + Col) * PointSize.x + PointSize.x / 2.0f;
      _pos.y = (-TotalRows / 2.0f + Row) * PointSize.y + PointSize.y / 2.0f;

      return _pos;
    }
    else if (align == PointAlign.BottomLeft)
    {
      // Origin at the first cell's corner, with no half-cell offset.
      return new Vector2(Col * PointSize.x, Row * PointSize.y);
    }
    else
    {
      // Any other alignment logs an error and yields the origin.
      Debug.LogError(align + " are not available");
      return Vector3.zero;
    }
  }

  public void Print()
  {
    Debug.Log("Point: " + Col + "/" + Row);
  }

  public override bool Equals(object other)
  {
    // Only Col and Row count; Tween is ignored.
    return Col == (other as Point).Col && Row == (other as Point).Row;
  }

  public override int GetHashCode()
  {
    // Multiplication binds before XOR: (1, 2) gives 397 ^ 2 = 399.
    return Col * 397 ^ Row;
  }

  public static PointDirection GetDirection(Point from, Point to)
  {
    if (to == null)
    {
      return PointDirection.NONE;

    }
    Point _sub = to - from;

    if (_sub.Col == 0 && _sub.Row == +1) return PointDirection.TOP;
    if (_sub.Col == 0 && _sub.Row == -1) return PointDirection.BOTTOM;


    if (_sub.Col == 1 && _sub.Row == 0) return PointDirection.RIGHT;
    if (_sub.Col == -1 && _sub.Row == 0) return PointDirection.LEFT;

    // Diagonal, distant or identical cells give NONE.
    return PointDirection.NONE;
  }

  public string toString()
  {
    return Col + "/" + Row;
  }

  public int StepDistance(Point other)
  {
    // Manhattan distance: (1,1) to (4,3) is 3 + 2 = 5.
    return Math.Abs(Col - other.Col) + Math.Abs(Row - other.Row);
  }

  public int SubAsBitmask(Point other)
  {
    var col = other.Col - Col;
    var row = other.Row - Row;
    // Each orthogonal neighbour gets a different single-bit value, so results for several
    // neighbours can be OR-ed without clashing; anything else gives 0.
    if (col == 0 && row == 1) return 4;
    if (col == 0 && row == -1) return 1;
    if (col == 1 && row == 0) return 2;
    if (col == -1 && row == 0) return 8;
    return 0;
  }

  public Point Clone(bool tween = false)
  {
    Point _point = new Point();
    _point.Col = Col;
    _point.Row = Row;
    // Tween comes from the argument, not from this point.
    _point.Tween = tween;
    return _point;
  }

  public HexaPoint CloneHexa(bool tween = false)
  {
    var point = new HexaPoint();
    point.Col = Col;
    point.Row = Row;
    point.Tween = tween;
    return point;
  }

  public List<Point> Adjacents<T>(T[,] map)
  {
    // Dimension 0 is columns and dimension 1 rows; a point outside the map gets null rather than
    // an empty list.
    if (Col < 0 || Row < 0 || Col >= map.GetLength(0) || Row >= map.GetLength(1))
    {
      return null;
    }
    var adjacents = new List<Point>();
    // Edge cells get fewer neighbours: a corner gets two.
    if (Col > 0) adjacents.Add(new Point(Col - 1, Row));
    if (Col < map.GetLength(0) - 1) adjacents.Add(new Point(Col + 1, Row));
    if (Row > 0) adjacents.Add(new Point(Col, Row - 1));
    if (Row < map.GetLength(1) - 1) adjacents.Add(new Point(Col, Row + 1));
    return adjacents;
  }

  public static bool operator ==(Point left, Point right)
  {
    // Covers both-null and same-instance before Equals is reached.
    if (System.Object.ReferenceEquals(left, right))
    {
      return true;
    }

    if (object.ReferenceEquals(left, null))
    {
      return false;
    }
    if (object.ReferenceEquals(right, null))
    {
      return false;
    }

    return left.Equals(right);
  }


  public static bool operator !=(Point left, Point right)
  {
    if (object.ReferenceEquals(left, right))
    {
      return false;
    }

    if (object.ReferenceEquals(left, null))
    {
      return true;
    }
    if (object.ReferenceEquals(right, null))
    {
      return true;
    }

    return !left.Equals(right);
  }

  public static Point operator -(Point left, Point right)
  {
    return new Point(left.Col - right.Col, left.Row - right.Row);
  }
}
