/*
 * Five game states with explicit values, Play at zero to Hinting at four.
 */
namespace MatchThree
{
    public enum GameState
    {
        Play = 0,
        Pause = 1,
        Win = 2,
        GameOver = 3,
        Hinting = 4
    }
}
