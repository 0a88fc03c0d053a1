namespace MatchThree
{
    /// <summary>
    /// None is 0, so an unset limit reads as None. Time is 1 and Move is 2.
    /// </summary>
    public enum LimitType
    {
        None = 0,
        Time,
        Move
    }

    /// <summary>
    /// PassOnly is 0, the value of an unset star mode.
    /// </summary>
    public enum StarMode
    {
        PassOnly = 0,
        ThreeStar
    }

    public enum OnAxis
    {
        No = 0,

        /// <summary>
        /// Vertical is the axis of the screen (y).
        /// </summary>
        Vertical,

        /// <summary>
        /// Horizon is the axis of the screen (x).
        /// </summary>
        Horizon
    }

    // Point align according to point pivot
    public enum PointAlign
    {
        Center = 0,
        BottomLeft
    }
}
