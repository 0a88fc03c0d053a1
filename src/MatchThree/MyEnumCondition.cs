/*
 * Nine comparison kinds in declaration order, Greater at zero through Null at eight.
 */
namespace MatchThree
{
    public enum MyEnumCondition
    {
        Greater = 0,
        GreaterOrEqual,
        Equal,
        LessOrEqual,
        Less,
        True,
        False,
        NotNull,
        Null
    }
}
