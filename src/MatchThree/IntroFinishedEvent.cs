namespace MatchThree
{
    /// <summary>
    /// Published when the intro has finished.
    /// </summary>
    public class IntroFinishedEvent
    {
    }
}
