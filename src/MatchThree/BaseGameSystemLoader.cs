/*
 * Loader that adds no behaviour beyond its base class's Load.
 */
using UnityEngine;

namespace MatchThree
{
    public class BaseGameSystemLoader : BaseGameSystemLoaderBase
    {
        public override void Load()
        {
            base.Load();
        }
    }
}
