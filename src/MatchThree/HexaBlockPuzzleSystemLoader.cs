/*
 * Keeps the base loader's registrations; Load adds nothing beyond calling base.
 */
using UnityEngine;
using uFrame.Kernel;

namespace MatchThree
{
    public class HexaBlockPuzzleSystemLoader : HexaBlockPuzzleSystemLoaderBase
    {
        public override void Load()
        {
            base.Load();
        }

    }
}
