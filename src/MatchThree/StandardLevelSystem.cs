/*
 * Tracks a current level inside nested category groups and categories, and works out its
 * neighbours. SetCurrentLevel by indices checks the bounds and builds the current level.
 * OnCurrentLevelChanged then fills NextLevel and PreviousLevel, but only from inside the same
 * category. SetCurrentLevel by direction moves to those stored neighbours, so it relies on
 * OnCurrentLevelChanged having run for the current level.
 */
namespace MatchThree
{
    using System.Collections.Generic;
    using UnityEngine;
    using uFrame.IOC;
    using uFrame.Serialization;
    using uFrame.Kernel;

    public class StandardLevelSystem :LevelSystemBase
    {
        public StandardLevelSystem(List<CategoryGroup> categoryGroups) : base(categoryGroups)
        {
        }

        /// <summary>
        /// Logs an error and returns null when CategoryGroups is null or either index is too large.
        /// Only upper bounds are tested, so indices must be non-negative.
        /// </summary>
        public CategoryBase GetCategoryDescirptor(int groupId, int categoryId)
        {
            if (this.CategoryGroups != null && this.CategoryGroups.Count > groupId && this.CategoryGroups[groupId].Categories.Count > categoryId)
            {
                return this.CategoryGroups[groupId].Categories[categoryId];
            }
            Debug.LogError("Not found descriptor");
            return null;
        }

        public override void Init()
        {
            if (this.CategoryGroups == null)
            {
                Debug.Log("Missing CategoryGroups");
            }
        }

        public override void OnCurrentLevelChanged(uFrameLevel currentLevel)
        {
            // Uses the unchecked extension lookup, so the current level's group and category must
            // be valid indices.
            var categoryDescriptor = this.CategoryGroups.GetCategoryDescriptor(currentLevel.GroupId, currentLevel.CategoryId);
            // Example: in a category of 5 levels, LevelId 4 gives 5 < 5, which is false, so
            // NextLevel is null. LevelId 3 gives a NextLevel with LevelId 4.
            NextLevel = (currentLevel.LevelId+1 < categoryDescriptor.Levels.Count) ? 
            new uFrameLevel()
            {
                GroupId = currentLevel.GroupId,
                CategoryId = currentLevel.CategoryId,
                LevelId = currentLevel.LevelId+1,Descriptor = categoryDescriptor.Levels[currentLevel.LevelId+1]
            } : null;
            // PreviousLevel is null at LevelId 0. Neither neighbour reaches into another category
            // or group.
            PreviousLevel = (currentLevel.LevelId > 0 ) ? 
            new uFrameLevel()
            {
                GroupId = currentLevel.GroupId,
                CategoryId = currentLevel.CategoryId,
                LevelId = currentLevel.LevelId-1,Descriptor = categoryDescriptor.Levels[currentLevel.LevelId-1]
            } : null;
        }

        public override bool SetCurrentLevel(int groupId, int categoryId, int levelId)
        {
            // Checks upper bounds only. With 2 groups, groupId 1 passes, while groupId 2 returns
            // false and leaves CurrentLevel as it was.
            if (CategoryGroups.Count > groupId && CategoryGroups[groupId].Categories.Count > categoryId && CategoryGroups[groupId].Categories[categoryId].Levels.Count > levelId)
            {
                CurrentLevel = new uFrameLevel()
                {
                    GroupId = groupId,
                    CategoryId = categoryId,
                    LevelId = levelId,
                    Descriptor = LevelSystemExtension.GetCategoryDescriptor(CategoryGroups, groupId, categoryId).Levels[levelId],
                };
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Next and Previous take the neighbours stored by OnCurrentLevelChanged. Replay keeps
        /// CurrentLevel and just reports success when one exists.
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
                return true;
            }

            // Returns false when the requested neighbour or current level is null, or for any
            // other direction value.
            return false;
        }
    }
}
