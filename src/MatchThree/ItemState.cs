/*
 * Four item states with explicit values, Idle at zero as the default.
 */
namespace MatchThree
{
    public enum ItemState
    {
        Idle = 0,
        Hint = 1,
        Burst = 2,
        Selecting = 3
    }
}
