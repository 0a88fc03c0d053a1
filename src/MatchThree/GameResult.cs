namespace MatchThree
{
    /// <summary>
    /// Game result type; all its members come from GameResultBase.
    /// </summary>
    public class GameResult : GameResultBase
    {
    }
}
