/*
 * Two category play modes; Advantures is zero, so it is the default.
 */
namespace MatchThree
{
    public enum CategoryPlayMode
    {
        Advantures = 0,
        Endless
    }
}
