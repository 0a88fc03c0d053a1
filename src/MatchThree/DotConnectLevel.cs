namespace MatchThree
{
    /// <summary>
    /// A dot-connect level. It holds only what every level holds.
    /// </summary>
    [System.Serializable]
    public class DotConnectLevel : LevelBase
    {
    }
}
