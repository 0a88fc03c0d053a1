/*
 * Star modes a level can use; PassOnly is the default zero value.
 */
namespace MatchThree
{
    public enum StarMode
    {
        PassOnly = 0,
        ThreeStar
    }
}
