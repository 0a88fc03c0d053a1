/*
 * Four tile kinds for dot connect; Normal is zero, the default.
 */
using System;

namespace MatchThree
{
    [Serializable]
    public enum DotConnectTileType
    {
        Normal,
        Root,
        Lock,
        Bridge,

    }
}
