/*
 * Nine sub-screen states, Home at zero, with Back as the last value.
 */
namespace MatchThree
{
    public enum SubScreenState
    {
        Home = 0,
        Category,
        Level,
        Play,
        Setting,
        About,
        LeaderBoard,
        Instruction,
        Back
    }
}
