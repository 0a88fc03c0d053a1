namespace MatchThree
{
    /// <summary>
    /// Escape pressed while a game is on screen; each game service answers it with pause, resume
    /// or leave.
    /// </summary>
    public class CustomEscapeEvent
    {
    }
}
