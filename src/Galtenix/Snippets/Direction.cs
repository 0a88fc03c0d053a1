/*
 * Bit flags for a node's four sides; FILLED sets all four, NOTHING is a separate fifth bit, and
 * NodeDir repeats the single sides.
 */
using System;

namespace Galtenix.Snippets
{
    [Flags]
    public enum Node : byte
    {
        NORTH = 1,
        SOUTH = 2,
        WEST = 4,
        EAST = 8,
        FILLED = NORTH | SOUTH | WEST | EAST,
        NOTHING = 16
    }

    enum NodeDir : byte
    {
        NORTH = Node.NORTH,
        SOUTH = Node.SOUTH,
        WEST = Node.WEST,
        EAST = Node.EAST
    }
}
