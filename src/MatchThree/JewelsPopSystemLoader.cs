/*
 * A system loader whose Load only runs the inherited Load.
 */
using UnityEngine;


namespace MatchThree
{
    public class JewelsPopSystemLoader : JewelsPopSystemLoaderBase
    {

        public override void Load()
        {
            base.Load();
        }

    }
}
