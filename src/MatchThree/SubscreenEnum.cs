/*
 * Eight sub-screen identifiers with explicit values, Home at zero to Play at seven.
 */
namespace MatchThree
{
    public enum SubscreenEnum
    {
        Home = 0,
        Setting = 1,
        CategorySelect = 2,
        LevelSelect = 3,
        Instruction = 4,
        About = 5,
        Leaderboard = 6,
        Play = 7,
    }
}
