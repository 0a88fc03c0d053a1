/*
 * Two page identifiers, CategorySelect at zero and LevelSelect at one.
 */
namespace MatchThree
{
    public enum PageEnum
    {
        CategorySelect = 0,
        LevelSelect
    }
}
