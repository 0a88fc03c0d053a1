/// <summary>
/// Scroll direction
/// </summary>
public enum ScrollDirection
{
    /// <summary>
    /// Default is 0, so an unset field reads as Default and names neither axis.
    /// </summary>
    Default,

    /// <summary>
    /// Scroll should be in horizonal axis
    /// </summary>
    Horizon,

    /// <summary>
    /// Scroll should be in vertical axis
    /// </summary>
    Vertical
}
