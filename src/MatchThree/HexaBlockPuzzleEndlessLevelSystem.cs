/*
 * Computes target scores for an endless run of hexa block puzzle levels and tracks the current and
 * next level. SetCurrentLevel by ids takes a descriptor from the category groups, sets its
 * TargetScore from the LevelScore table and stores it as CurrentLevel. OnCurrentLevelChanged
 * builds NextLevel with the following level id, reusing the category's first level descriptor. The
 * direction overload then moves CurrentLevel to NextLevel, to PreviousLevel or to a replay copy.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MatchThree
{
    public class HexaBlockPuzzleEndlessLevelSystem : EndlessLevelSystem
    {
        /// <summary>
        /// Target scores indexed by level id. Ids past the last entry extend the table linearly by
        /// the difference of the last two entries; that difference is zero here, so every computed
        /// target is int.MaxValue.
        /// </summary>
        int[] LevelScore = { int.MaxValue,int.MaxValue,int.MaxValue };

        public HexaBlockPuzzleEndlessLevelSystem(List<CategoryGroup> categoryGroups)
            : base(categoryGroups)
        { }

        public override void OnCurrentLevelChanged(uFrameLevel currentLevel)
        {
            // Always takes Levels[0] of the category as the descriptor and overwrites its
            // TargetScore, whatever the level id is.
            var levelDescriptor = (CategoryGroups[currentLevel.GroupId].Categories[currentLevel.CategoryId].Levels[0]) as HexaBlockPuzzleLevel;

            // Scores the next id. For LevelId 4 the index is 5, which gives LevelScore[2] +
            // (LevelScore[2] - LevelScore[1]) * 2.
            levelDescriptor.TargetScore = (currentLevel.LevelId + 1 >= LevelScore.Length) ? LevelScore[LevelScore.Length - 1] + (LevelScore[LevelScore.Length - 1] - LevelScore[LevelScore.Length - 2]) * (currentLevel.LevelId + 1 - LevelScore.Length) : LevelScore[currentLevel.LevelId + 1];

            NextLevel = new uFrameLevel {
                GroupId = currentLevel.GroupId,
                CategoryId = currentLevel.CategoryId,
                LevelId = currentLevel.LevelId + 1,
                Descriptor = levelDescriptor

            };
        }


        /// <summary>
        /// Set the current level
        /// </summary>
        public override bool SetCurrentLevel(int groupId, int categoryId, int levelId)
        {
            var level = CategoryGroups[groupId].Categories[categoryId].Levels[levelId];

            if (level == null)
            {
                Debug.LogError("level is null please check on kernel");
            }

            if (level.GetType() != typeof(HexaBlockPuzzleLevel))
            {
                Debug.LogError("level is not HexaBlockPuzzleLevel : " + level);
            }

            var levelDescriptor = level as HexaBlockPuzzleLevel;
            levelDescriptor.TargetScore = 1;
            // Uses levelId itself as the index, so levelId 1 reads LevelScore[1] directly.
            levelDescriptor.TargetScore = (levelId >= LevelScore.Length) ? LevelScore[LevelScore.Length - 1] + (LevelScore[LevelScore.Length - 1] - LevelScore[LevelScore.Length - 2]) * (levelId - LevelScore.Length) : LevelScore[levelId];

            CurrentLevel = new uFrameLevel {
                GroupId = groupId,
                CategoryId = categoryId,
                LevelId = levelId,
                Descriptor = levelDescriptor

            };

            return true;
        }



        /// <summary>
        /// Set the current level
        /// </summary>
        public override bool SetCurrentLevel(LevelDirection levelDirection)
        {
            if (levelDirection == LevelDirection.Next && NextLevel != null)
            {
                CurrentLevel = NextLevel;
                return true;
            }
            else if (levelDirection == LevelDirection.Previous && PreviousLevel != null)
            {
                CurrentLevel = PreviousLevel;
                return true;
            }
            else if (levelDirection == LevelDirection.Replay && CurrentLevel != null)
            {
                // Replay copies only the ids, so Descriptor is left unset on the new level.
                CurrentLevel = new uFrameLevel
                {
                    GroupId = CurrentLevel.GroupId,
                    CategoryId = CurrentLevel.CategoryId,
                    LevelId = CurrentLevel.LevelId
                };
                return true;
            }
            return false;
        }

    }
}
