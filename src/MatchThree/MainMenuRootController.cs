/*
 * Main menu root controller that adds nothing to its base.
 */
namespace MatchThree
{
    public class MainMenuRootController : MainMenuRootControllerBase
    {
    }
}
