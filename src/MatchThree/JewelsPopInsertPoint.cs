/*
 * Serializable insertion descriptor holding a target point, a jewel color and a flag for adding a
 * column.
 */
using UniRx;

namespace MatchThree
{
    [System.Serializable]
    public class JewelsPopInsertPoint
    {
        public Point Point;
        public int Color;
        public bool AddColumn;
    }
}
