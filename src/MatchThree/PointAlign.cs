namespace MatchThree
{
    // Point align according to point pivot
    public enum PointAlign
    {
        Center = 0,
        BottomLeft
    }
}
