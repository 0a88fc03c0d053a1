/*
 * An empty subclass of MergeInputBase, so all its behaviour comes from that base.
 */
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace MatchThree 
{
    public class MergeInput : MergeInputBase
    {
    }
}
