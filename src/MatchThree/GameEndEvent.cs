namespace MatchThree
{
    /// <summary>
    /// An ending published with Win false when a time or move limit runs out.
    /// </summary>
    public class GameEndEvent : GameEndEventBase
    {
    }
}
