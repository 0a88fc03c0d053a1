/*
 * Serializable player move, made of a point plus a skill index that defaults to -1.
 */
namespace MatchThree
{
    [System.Serializable]
    public class JewelsPopMove
    {
        public Point Point;
        public int Skill = -1;
    }
}
