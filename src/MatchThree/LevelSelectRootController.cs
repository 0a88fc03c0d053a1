using System.Linq;
using uFrame.IOC;

namespace MatchThree
{
    public class LevelSelectRootController : LevelSelectRootControllerBase
    {
        /// <summary>
        /// Level slots on one page of the level select screen.
        /// </summary>
        public const int SlotsPerPage = 12;

        [Inject]
        public CategoryGroupController CategoryGroupController { get; set; }

        [Inject]
        public CategoryController CategoryController { get; set; }

        [Inject]
        public PageController PageController { get; set; }

        [Inject]
        public LevelSlotController LevelSlotController { get; set; }

        /// <summary>
        /// Builds one group view model per standard category group and one category view model per
        /// category, their ids being the list positions, then enough pages of SlotsPerPage level
        /// slots for the longest category. Pages and slots start inactive; the level manager turns
        /// on those the chosen category needs.
        /// </summary>
        public override void InitCategories(LevelSelectRootViewModel viewModel)
        {
            base.InitCategories(viewModel);
            var categoryGroups = LevelManagerService.Instance.StandardCategoryGroups;
            for (int i = 0; i < categoryGroups.Count; i++)
            {
                var categoryGroupVM = CategoryGroupController.CreateCategoryGroup();
                categoryGroupVM.GroupId = i;
                for (int j = 0; j < categoryGroups[i].Categories.Count; j++)
                {
                    var categoryVM = CategoryController.CreateCategory();
                    categoryVM.GroupId = i;
                    categoryVM.Id = j;
                    categoryVM.Descriptor = categoryGroups[i].Categories[j];
                    categoryVM.Active = true;
                    categoryGroupVM.Categories.Add(categoryVM);
                }
                viewModel.CategoryGroups.Add(categoryGroupVM);
            }

            int maxLevels = categoryGroups.SelectMany(group => group.Categories)
                .Select(category => category.Levels.Count)
                .DefaultIfEmpty(0)
                .Max();
            for (int levels = 0; levels < maxLevels; levels += SlotsPerPage)
            {
                var pageVM = PageController.CreatePage();
                for (int k = 0; k < SlotsPerPage; k++)
                {
                    pageVM.LevelSlots.Add(LevelSlotController.CreateLevelSlot());
                }
                viewModel.Pages.Add(pageVM);
            }
        }
    }
}
