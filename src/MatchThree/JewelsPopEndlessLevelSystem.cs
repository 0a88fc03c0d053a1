/*
 * Runs endless play. Whenever the current level changes, its descriptor is replaced by a fresh
 * random 10 by 10 JewelsPopLevel, and NextLevel is set to the following id. Moving between levels
 * only swaps which uFrameLevel is current, using the stored neighbours or a new instance.
 */
using System.Collections.Generic;

namespace MatchThree
{
    public class JewelsPopEndlessLevelSystem : EndlessLevelSystem
    {
        #region Constructors

        public JewelsPopEndlessLevelSystem(List<CategoryGroup> categoryGroups) : base(categoryGroups)
        {
        }

        #endregion

        #region Overrides of EndlessLevelSystem

        public override void OnCurrentLevelChanged(uFrameLevel currentLevel)
        {
            var gameLevel = new JewelsPopLevel();
            gameLevel.nCols = 10;
            gameLevel.nRows = 10;
            gameLevel.Random(10,10);
            // Levels built here store a TimeLimit of -1.
            gameLevel.TimeLimit = -1;
            currentLevel.Descriptor = gameLevel;
            // NextLevel keeps the group and category and adds one to LevelId, so Next has a target
            // after every level change.
            NextLevel = new uFrameLevel { GroupId = currentLevel.GroupId, CategoryId = currentLevel.CategoryId, LevelId = currentLevel.LevelId + 1 };
        }

        public override bool SetCurrentLevel(int groupId, int categoryId, int levelId)
        {
            // Any ids are accepted, and the call always returns true.
            CurrentLevel = new uFrameLevel { GroupId = groupId, CategoryId = categoryId, LevelId = levelId };
            return true;
        }

        public override bool SetCurrentLevel(LevelDirection levelDirection)
        {
            if (levelDirection == LevelDirection.Next)
            {
                if (NextLevel != null)
                {
                    CurrentLevel = NextLevel;
                    return true;
                }
            }
            if (levelDirection == LevelDirection.Previous)
            {
                if (PreviousLevel != null)
                {
                    CurrentLevel = PreviousLevel;
                    return true;
                }
            }
            if (levelDirection == LevelDirection.Replay)
            {
                if (CurrentLevel != null)
                {
                    // Replay assigns a new instance with the same ids, so that a change of
                    // CurrentLevel is seen and the level is built again.
                    CurrentLevel = new uFrameLevel
                    {
                        GroupId = CurrentLevel.GroupId,
                        CategoryId = CurrentLevel.CategoryId,
                        LevelId = CurrentLevel.LevelId
                    };
                    return true;
                }
            }
            // Returns false when the requested neighbour or current level is null, or when the
            // direction is none of the three handled.
            return false;
        }
        #endregion
    }
}
