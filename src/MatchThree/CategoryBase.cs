using System;
using System.Collections.Generic;

namespace MatchThree
{
    /// <summary>
    /// A named set of levels with the rule that opens it and the rule that opens its levels.
    /// Each game keeps its own level type in a subclass.
    /// </summary>
    [Serializable]
    public abstract class CategoryBase
    {
        public string CategoryName;

        public string CategoryDescription;

        public CategoryUnlockCondition UnlockCondition;

        /// <summary>
        /// Total stars needed when UnlockCondition is Stars.
        /// </summary>
        public int nStarCondition;

        public LevelInCategoryUnlockCondition LevelUnlockCondition;

        public abstract List<LevelBase> Levels { get; }

        public abstract void AddLevel(LevelBase level);
    }
}
