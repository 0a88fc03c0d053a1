/*
 * Four level slot states; Unlocked is zero, so it is the default.
 */
namespace MatchThree
{
    public enum LevelSlotState
    {
        Unlocked = 0,
        Indicated,
        Locked,
        Passed
    }
}
