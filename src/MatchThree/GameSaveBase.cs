using System;

namespace MatchThree
{
    /// <summary>
    /// Counters of a game in progress, saved as JSON by the game saves.
    /// </summary>
    [Serializable]
    public class GameSaveStatsBase
    {
        public int GroupId;
        public int CategoryId;
        public int LevelId;
        public int MoveCount;
        public float Time;
        public int Score;
        public int nCoin;
    }

    /// <summary>
    /// A game in progress kept in PlayerPrefs under keys made from PlayerPrefKey. Subclasses do the
    /// loading, saving and deleting.
    /// </summary>
    public abstract class GameSaveBase
    {
        public string PlayerPrefKey;

        public GameSaveBase(string playerPrefKey)
        {
            PlayerPrefKey = playerPrefKey;
        }

        public LevelBase Level { get; set; }

        public GameSaveStatsBase BaseStats { get; set; }

        public virtual void Load()
        {
        }

        public virtual void Save(bool includeLevel = false)
        {
        }

        public virtual void Delete()
        {
        }
    }
}
