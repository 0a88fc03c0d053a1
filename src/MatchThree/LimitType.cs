/*
 * Enum of limit kinds: None, which is zero, then Time and Move.
 */
namespace MatchThree
{
    public enum LimitType
    {
        None = 0,
        Time,
        Move
    }
}
