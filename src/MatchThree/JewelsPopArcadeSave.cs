/*
 * Serializable arcade progress snapshot that holds the stage, score, coins and the recorded list
 * of moves.
 */
using System.Collections.Generic;

namespace MatchThree
{
    [System.Serializable]
    public class JewelsPopArcadeSave
    {
        public int Stage;
        public int Score;
        public int Coin;
        public List<JewelsPopMove> Moves;
    }
}
