using System.Collections.Generic;

namespace MatchThree
{
    /// <summary>
    /// Walks the levels of a list of category groups. Setting CurrentLevel runs
    /// OnCurrentLevelChanged at once, so NextLevel and PreviousLevel always follow it.
    /// </summary>
    public abstract class LevelSystemBase
    {
        private uFrameLevel _CurrentLevel;

        public LevelSystemBase(List<CategoryGroup> categoryGroups)
        {
            CategoryGroups = categoryGroups;
        }

        public List<CategoryGroup> CategoryGroups { get; private set; }

        public uFrameLevel CurrentLevel
        {
            get { return _CurrentLevel; }
            set
            {
                _CurrentLevel = value;
                OnCurrentLevelChanged(value);
            }
        }

        public uFrameLevel NextLevel { get; protected set; }

        public uFrameLevel PreviousLevel { get; protected set; }

        public abstract void Init();

        public abstract void OnCurrentLevelChanged(uFrameLevel currentLevel);

        public abstract bool SetCurrentLevel(int groupId, int categoryId, int levelId);

        public abstract bool SetCurrentLevel(LevelDirection levelDirection);
    }
}
