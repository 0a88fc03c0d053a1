namespace MatchThree
{
    /// <summary>
    /// What saving a level result changed. IsNewRecord is true when the level had no record yet or
    /// the new stars beat the stored ones; FirstTimeSaved only in the first case. Award is set by
    /// LevelManagerService.SaveLevelData.
    /// </summary>
    public class SaveLevelDataResult
    {
        public bool IsNewRecord { get; set; }

        public bool FirstTimeSaved { get; set; }

        public int Award { get; set; }
    }
}
