namespace MatchThree
{
    /// <summary>
    /// A maze level. It holds only what every level holds.
    /// </summary>
    [System.Serializable]
    public class MazeGameLevel : LevelBase
    {
    }
}
