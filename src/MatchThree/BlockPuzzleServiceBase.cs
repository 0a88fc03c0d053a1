/*
 * A block puzzle system service whose Setup only runs the base setup.
 */
using UnityEngine;
using uFrame.Kernel;

namespace MatchThree
{
    public class BlockPuzzleServiceBase : SystemServiceMonoBehavior
    {

        public override void Setup()
        {
            base.Setup();
        }
    }
}
