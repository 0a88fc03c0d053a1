/*
 * Two menu states, Intro at zero and GameOver at one.
 */
namespace MatchThree
{
    public enum MenuState
    {
        Intro = 0,
        GameOver
    }
}
