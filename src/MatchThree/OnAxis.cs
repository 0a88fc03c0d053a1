namespace MatchThree
{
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
}
