/*
 * Endless level system for the maze game that accepts any group, category and level id. Every
 * assignment to CurrentLevel goes through OnCurrentLevelChanged, which attaches a new
 * MazeGameLevel as the descriptor and sets NextLevel to the following id. Directions move between
 * these generated levels.
 */
using System.Collections.Generic;

namespace MatchThree
{
    public class MazeGameEndlessLevelSystem : EndlessLevelSystem
    {
        #region Constructors

        public MazeGameEndlessLevelSystem(List<CategoryGroup> categoryGroups) : base(categoryGroups)
        {
        }

        #endregion

        #region Overrides of EndlessLevelSystem

        public override void OnCurrentLevelChanged(uFrameLevel currentLevel)
        {
            // Every endless level gets a new level of its own, with no time limit.
            var gameLevel = new MazeGameLevel();
            gameLevel.TimeLimit = -1;
            currentLevel.Descriptor = gameLevel;
            // Ids only grow: current group 0, category 2, level 7 gives NextLevel 0, 2, 8.
            NextLevel = new uFrameLevel { GroupId = currentLevel.GroupId, CategoryId = currentLevel.CategoryId, LevelId = currentLevel.LevelId + 1 };
        }

        public override bool SetCurrentLevel(int groupId, int categoryId, int levelId)
        {
            // Always succeeds, because assigning CurrentLevel fills the descriptor and NextLevel
            // through OnCurrentLevelChanged.
            CurrentLevel = new uFrameLevel { GroupId = groupId, CategoryId = categoryId, LevelId = levelId };
            return true;
        }

        public override bool SetCurrentLevel(LevelDirection levelDirection)
        {
            // These are separate ifs, so a Next with no NextLevel falls through the later checks
            // and ends at false.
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
                    // Replay builds a new uFrameLevel with the same ids, so the assignment
                    // attaches a new MazeGameLevel and recomputes NextLevel.
                    CurrentLevel = new uFrameLevel
                    {
                        GroupId = CurrentLevel.GroupId,
                        CategoryId = CurrentLevel.CategoryId,
                        LevelId = CurrentLevel.LevelId
                    };
                    return true;
                }
            }
            // Reached when the requested neighbour or the current level is null.
            return false;
        }
        #endregion
    }
}
