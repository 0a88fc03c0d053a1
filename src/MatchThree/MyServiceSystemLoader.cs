/*
 * Loader for the service system; Load only runs the base load.
 */
namespace MatchThree
{
    public class MyServiceSystemLoader : MyServiceSystemLoaderBase
    {
        public override void Load()
        {
            base.Load();
        }
    }
}
