/*
 * Holds a category's block-puzzle levels in a typed list and exposes them to base-class code as a
 * list of LevelBase.
 */
using System.Collections.Generic;

namespace MatchThree
{
    public class BlockPuzzleCategory : CategoryBase
    {
        public List<BlockPuzzleLevel> GameLevels = new List<BlockPuzzleLevel>();

        public override List<LevelBase> Levels
        {
            get
            {
                // Each read builds a fresh list, so adding to the returned list leaves GameLevels
                // unchanged; AddLevel is the way to add a level.
                var levels = new List<LevelBase>();
                foreach (var gameLevel in GameLevels)
                {
                    levels.Add(gameLevel);
                }

                return levels;
            }
        }

        public override void AddLevel(LevelBase level)
        {
            var matchThreeLevel = level as BlockPuzzleLevel;

            GameLevels.Add(matchThreeLevel);
        }
    }
}
