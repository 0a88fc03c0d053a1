// Stand-in for GAui (GameAnimation UI animator): the list check under its GameAnimation name.
using System.Collections.Generic;

namespace GameAnimation.Runtime.Core
{
    public static class GameAnimationUIControllerExtensions
    {
        public static bool IsAnimating(IEnumerable<GAui> controllers)
        {
            return controllers.IsAnimating();
        }
    }
}
