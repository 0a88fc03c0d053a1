namespace MatchThree
{
    /// <summary>
    /// Empty subclass; all members come from GameRootBaseBindUIComponentBase.
    /// </summary>
    public class GameRootBaseBindUIComponent : GameRootBaseBindUIComponentBase
    {
    }
}
