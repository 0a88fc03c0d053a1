using System.Collections.Generic;
using uFrame.IOC;
using uFrame.MVVM;

namespace MatchThree
{
    /// <summary>
    /// State of the level manager: the category groups set up in the scene, the level systems, the
    /// current level system and category, the level-select root and the saved progress.
    /// </summary>
    public class LevelManagerServiceDeclarace : LevelManagerServiceBase
    {
        public List<CategoryGroup> StandardCategoryGroups = new List<CategoryGroup>();

        public List<CategoryGroup> EndlessCategoryGroups = new List<CategoryGroup>();

        public PlayerDataManager PlayerDataManager = new PlayerDataManager();

        private P<LevelSystemBase> _CurrentLevelSystemProperty = new P<LevelSystemBase>();

        private P<CategoryViewModel> _CurrentCategoryProperty = new P<CategoryViewModel>();

        [Inject("LevelSelectRoot")]
        public LevelSelectRootViewModel LevelSelectRoot { get; set; }

        public StandardLevelSystem StandardLevelSystem { get; set; }

        public LevelSystemBase EndlessLevelSystem { get; set; }

        public P<LevelSystemBase> CurrentLevelSystemProperty
        {
            get { return _CurrentLevelSystemProperty; }
        }

        public LevelSystemBase CurrentLevelSystem
        {
            get { return CurrentLevelSystemProperty.Value; }
            set { CurrentLevelSystemProperty.Value = value; }
        }

        public P<CategoryViewModel> CurrentCategoryProperty
        {
            get { return _CurrentCategoryProperty; }
        }

        public CategoryViewModel CurrentCategory
        {
            get { return CurrentCategoryProperty.Value; }
            set { CurrentCategoryProperty.Value = value; }
        }

        /// <summary>
        /// Stars over all saved levels, as last counted by the category screen.
        /// </summary>
        public int TotalStar { get; set; }
    }
}
