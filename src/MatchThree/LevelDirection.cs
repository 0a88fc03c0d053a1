/*
 * Three choices relative to the current level, Replay at zero as default.
 */
namespace MatchThree
{
    public enum LevelDirection
    {
        Replay = 0,
        Next = 1,
        Previous = 2
    }
}
