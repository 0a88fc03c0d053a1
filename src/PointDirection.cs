/// <summary>
/// Side bit flags; VERTICAL joins TOP and BOTTOM, HORIZONAL joins RIGHT and LEFT.
/// </summary>
[System.Flags]
public enum PointDirection : byte
{
    NONE = 0,
    TOP = 1,
    RIGHT = 2,
    BOTTOM = 4,
    LEFT = 8,
    VERTICAL = TOP | BOTTOM,
    HORIZONAL = RIGHT | LEFT
}
