/*
 * Three category unlock conditions; None is zero, so it is the default.
 */
using System;

namespace MatchThree
{
    [Serializable]
    public enum CategoryUnlockCondition
    {
        None = 0,
        PreviousFinished,
        Stars,
    }
}
