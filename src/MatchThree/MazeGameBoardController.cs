namespace MatchThree {
    
    
    /// <summary>
    /// MG_Move stays the base's empty hook: no view sends it.
    /// </summary>
    public class MazeGameBoardController : MazeGameBoardControllerBase {
    }
}
