/*
 * Controller for the maze game root; it adds nothing to its base.
 */
namespace MatchThree {
    
    
    public class MazeGameRootController : MazeGameRootControllerBase {
    }
}
