/*
 * Controller for maze bug view models that adds nothing to its base.
 */
namespace MatchThree {
    
    
    public class MazeBugController : MazeBugControllerBase {
    }
}
