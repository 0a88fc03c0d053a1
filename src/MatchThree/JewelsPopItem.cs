/*
 * Serializable jewel on the board, holding an id, a color and a grid point.
 */
using UniRx;

namespace MatchThree
{
    [System.Serializable]
    public class JewelsPopItem
    {
        public int Id;
        public int Color;
        public Point Point;
    }
}
