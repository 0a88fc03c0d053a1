/*
 * Category holding maze levels in GameLevels. Levels builds a new LevelBase list on every read, so
 * changes to that list never reach GameLevels. AddLevel appends straight to GameLevels.
 */
using System.Collections.Generic;

namespace MatchThree
{
    public class MazeGameCategory : CategoryBase
    {
        public List<MazeGameLevel> GameLevels = new List<MazeGameLevel>();

        public override List<LevelBase> Levels
        {
            get
            {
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
            // The as cast stores null for a level that is not a MazeGameLevel.
            GameLevels.Add(level as MazeGameLevel);
        }
    }
}
