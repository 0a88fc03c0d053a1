/*
 * Four skill values set explicitly, None at zero through Spawn at three.
 */
namespace MatchThree
{
    public enum HexaSkillEnum
    {
        None = 0,
        Undo = 1,
        Trash = 2,
        Spawn = 3
    }
}
