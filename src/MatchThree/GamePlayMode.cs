/*
 * Level or Endless play; Level is zero, so it is the default.
 */
namespace MatchThree
{
    public enum GamePlayMode
    {
        Level = 0,
        Endless,
    }
}
