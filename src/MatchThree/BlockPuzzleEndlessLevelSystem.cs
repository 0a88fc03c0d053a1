/*
 * Generates endless block-puzzle levels on demand. Each level clones the first level defined in
 * its category and gets its target score from its LevelId. SetCurrentLevel with ids builds the
 * current level directly. OnCurrentLevelChanged prepares NextLevel one step ahead, and
 * SetCurrentLevel with a direction switches CurrentLevel to a prepared neighbour or to a fresh
 * replay entry. Group and category ids index CategoryGroups and Categories directly, so they must
 * be in range.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MatchThree
{
    public class BlockPuzzleEndlessLevelSystem : EndlessLevelSystem
    {
        /// <summary>
        /// Target scores for LevelId 0 to 4. Later levels go on by the difference between the last
        /// two entries, so the table needs at least two entries.
        /// </summary>
        private int[] LevelScore = new int[] {100, 150, 200, 250, 300}; 

        public BlockPuzzleEndlessLevelSystem(List<CategoryGroup> categoryGroups) : base(categoryGroups)
        {
        }

        public override void OnCurrentLevelChanged(uFrameLevel currentLevel)
        {
            // Every endless level is a copy of the first level of its category with its own
            // target score.
            var tLevel = CategoryGroups[currentLevel.GroupId].Categories[currentLevel.CategoryId].Levels[0].Clone() as BlockPuzzleLevel;
            // The target for the next level, LevelId + 1, uses the table within range; beyond it,
            // it grows by the last step of 50. With the table ending 250, 300, index 5 gives 300 +
            // 50 = 350 and index 7 gives 300 + 50 * 3 = 450.
            tLevel.TargetScore = currentLevel.LevelId + 1 >= LevelScore.Length ? LevelScore[LevelScore.Length - 1] + (LevelScore[LevelScore.Length - 1] - LevelScore[LevelScore.Length - 2]) * (currentLevel.LevelId + 1 - LevelScore.Length + 1) : LevelScore[currentLevel.LevelId + 1];
            // NextLevel keeps the group and category and advances LevelId by one, carrying the
            // cloned descriptor built above.
            NextLevel = new uFrameLevel()
            {
                GroupId = currentLevel.GroupId,
                CategoryId =currentLevel.CategoryId,
                LevelId=currentLevel.LevelId + 1,
                Descriptor = tLevel
            };
        }

        public override bool SetCurrentLevel(int groupId, int categoryId, int levelId)
        {
            var tLevel = CategoryGroups[groupId].Categories[categoryId].Levels[0].Clone() as BlockPuzzleLevel;
            // Applies the same target rule to levelId itself: levelId 2 gives 200, and levelId 6
            // gives 300 + 50 * (6 - 5 + 1) = 400.
            tLevel.TargetScore = levelId >= LevelScore.Length ? LevelScore[LevelScore.Length - 1] + (LevelScore[LevelScore.Length - 1] - LevelScore[LevelScore.Length - 2]) * (levelId - LevelScore.Length + 1) : LevelScore[levelId];
            CurrentLevel = new uFrameLevel()
            {
                GroupId = groupId,
                CategoryId = categoryId,
                LevelId = levelId,
                Descriptor = tLevel
            };

            return true;
        }

        public override bool SetCurrentLevel(LevelDirection levelDirection)
        {
            // Next and Previous reuse the prepared uFrameLevel objects, descriptor included. The
            // method returns false when the chosen neighbour is not set.
            if (levelDirection == LevelDirection.Next && NextLevel != null)
            {
                CurrentLevel = NextLevel;
                return true;
            }

            if (levelDirection == LevelDirection.Previous && PreviousLevel != null)
            {
                CurrentLevel = PreviousLevel;
                return true;
            }

            if (levelDirection == LevelDirection.Replay && CurrentLevel != null)
            {
                // Replay makes a new uFrameLevel with the same ids but assigns no Descriptor here,
                // unlike the levels built by the other methods.
                CurrentLevel = new uFrameLevel()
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
