/*
 * Controller for maze tiles; it adds nothing to its base.
 */
namespace MatchThree {
    
    
    public class MazeTileController : MazeTileControllerBase {
    }
}
