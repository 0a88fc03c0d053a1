/*
 * Serializable enum with two values: None, which is zero, and PreviousFinished.
 */
using System;

namespace MatchThree
{
    [Serializable]
    public enum LevelInCategoryUnlockCondition
    {
        None = 0,
        PreviousFinished,
    }
}
