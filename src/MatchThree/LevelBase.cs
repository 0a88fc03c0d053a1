using System;

namespace MatchThree
{
    /// <summary>
    /// One playable level. Subclasses add the board data and copy these fields in Clone.
    /// </summary>
    [Serializable]
    public abstract class LevelBase
    {
        /// <summary>
        /// Seconds allowed for the level; zero or less means no limit.
        /// </summary>
        public int TimeLimit;

        public int TargetScore;

        /// <summary>
        /// Reward given the first time the level is won.
        /// </summary>
        public int Award;

        public virtual LevelBase Clone()
        {
            return (LevelBase)MemberwiseClone();
        }

        public virtual LevelBase CloneAndRotate()
        {
            return Clone();
        }

        public virtual bool Validation()
        {
            return true;
        }
    }
}
