/*
 * Root of the level-select menus. It holds the paging scroll rects for category groups and level
 * pages, and swaps in prefabs when creating those child views. Start clears both scroll rects and
 * hooks their page-change callbacks before returning the base coroutine. Bind issues the
 * init-categories command, then subscribes to start-page and main-menu-screen events. Per-category
 * progress labels are filled at bind time and again whenever the main menu screen is requested.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UniRx;
using uFrame.MVVM;

namespace MatchThree
{
    public partial class LevelSelectRootView : LevelSelectRootViewBase
    {
        public Snap2DScrollRect CategoryGroupSnap;
        public Snap2DScrollRect LevelPageSnap;

        public GameObject CategoryGroupPrefab;
        public GameObject PagePrefab;

        public List<Color> PageColors;

        /// <summary>
        /// Each entry's label reads group 0's category at index CategoryId, so CategoryId must be a
        /// valid index into that group's Categories list.
        /// </summary>
        public List<uFramePlayCategory> UPlayCategories;

        /// <summary>
        /// This sets the start page number for menu pages
        /// </summary>
        /// <param name="page"></param>
        public void SetPageNumber(PageEnum pageEum, int page) {
            // Any other PageEnum value is ignored. The page is only stored as StartAtPage for the
            // matching scroll rect.
            if (pageEum == PageEnum.CategorySelect) {
                CategoryGroupSnap.StartAtPage = page;
            }
            else if (pageEum == PageEnum.LevelSelect) {
                LevelPageSnap.StartAtPage = page;
            }
        }
    }

    public partial class LevelSelectRootView
    {
        [uFrame.IOC.Inject]
        public LevelManagerService LevelManagerService { get; set; }

        protected override System.Collections.IEnumerator Start()
        {
            // Only the category scroll rect is optional; LevelPageSnap must be assigned before
            // Start runs.
            if (CategoryGroupSnap != null) {
                CategoryGroupSnap.Clear(false);
                CategoryGroupSnap.onPageChanged += OnCategoryGroupChange;
            }

            LevelPageSnap.Clear(!_PagesViewFirst);  // should hide page view first, if pages view should only be loaded when page is selected.
            LevelPageSnap.onPageChanged += OnPageGroupChange;


            // Returns the base enumerator instead of yielding through it, so the base Start work
            // becomes this coroutine's body.
            return base.Start();
        }

        public override void Bind()
        {
            base.Bind();


            ExecuteInitCategories();


            // Has the same effect as SetPageNumber, but lets other code set the start page through
            // the event aggregator.
            this.OnEvent<SetStartPageEvent>()
                .Subscribe(data => {
                    if (data.Page == PageEnum.CategorySelect) {
                        CategoryGroupSnap.StartAtPage = data.PageNumber;
                    }
                    else if (data.Page == PageEnum.LevelSelect) {
                        LevelPageSnap.StartAtPage = data.PageNumber;
                    }
                });

            foreach (var uPlayCategory in UPlayCategories) {
                if (uPlayCategory.TxtProgress != null) {
                    // Counts level-data entries in group 0 for this category, one per matching
                    // entry. For example, 7 matches in a category of 20 levels shows "7/20".
                    var currentStar = LevelManagerService.PlayerDataManager.LevelData
                        .Count(x => x.GroupId == 0 && x.CategoryId == uPlayCategory.CategoryId);
                    var max = LevelSelectRoot.CategoryGroups[0].Categories[uPlayCategory.CategoryId].Descriptor.Levels.Count;
                    uPlayCategory.TxtProgress.text = currentStar + "/" + max;
                }
            }

            this.OnEvent<RequestMainMenuScreenCommand>()
                .Subscribe(data => {
                    // Screens are told apart by view-model type. The category screen re-inits its
                    // scroll rect, the menu screen refreshes progress labels the same way as at
                    // bind time, and the level screen re-inits the page scroll rect.
                    if (data.ScreenType == typeof(CategorySelectScreenViewModel))
                    {
                        CategoryGroupSnap.Init();
                    }

                    else if (data.ScreenType == typeof(MenuScreenViewModel)) {
                        foreach (var uPlayCategory in UPlayCategories) {
                            if (uPlayCategory.TxtProgress != null) {
                                var currentStar = LevelManagerService.PlayerDataManager.LevelData
                                    .Count(x => x.GroupId == 0 && x.CategoryId == uPlayCategory.CategoryId);
                                var max = LevelSelectRoot.CategoryGroups[0].Categories[uPlayCategory.CategoryId].Descriptor.Levels.Count;
                                uPlayCategory.TxtProgress.text = currentStar + "/" + max;
                            }
                        }
                    }
                    else if (data.ScreenType == typeof(LevelSelectScreenViewModel))
                    {
                        LevelPageSnap.Init();
                    }
                });

            LevelSelectRoot.CurrentCategoryProperty.Subscribe(category => {
            });
        }
    }

    /// <summary>
    /// Payload for the start-page event; PageNumber goes to the scroll rect that matches Page.
    /// </summary>
    public class SetStartPageEvent
    {
        public PageEnum Page;
        public int PageNumber;
    }

    public partial class LevelSelectRootView // event handlers for Snap2DScrollRect OnPageChange delegates.
    {
        public void OnCategoryGroupChange(int group) {

        }

        public void OnPageGroupChange(int page) {
            // Each check must pass before the next read: the pages list must exist, page must be
            // below its count, and the page must hold at least one slot before the first slot's
            // LevelId is read.
            if (LevelSelectRoot.Pages != null && LevelSelectRoot.Pages.Count > page && LevelSelectRoot.Pages[page].LevelSlots.Count > 0) {
                var levelId = LevelSelectRoot.Pages[page].LevelSlots[0].LevelId;
            }
        }
    }

    public partial class LevelSelectRootView // CreateView for pages from SnapScrollRect list
    {
        /// <summary>
        /// An assigned PagePrefab is instantiated with the page model; otherwise base creation is
        /// used. The result is cast to PageView, so any other view type yields null.
        /// </summary>
        public override uFrame.MVVM.ViewBase PagesCreateView(uFrame.MVVM.ViewModel viewModel) {
            if (PagePrefab == null) {
                return base.PagesCreateView(viewModel) as PageView;
            }
            else {
                return InstantiateView(PagePrefab, viewModel) as PageView;
            }
        }
    }

    public partial class LevelSelectRootView // CreateView for categories from SnapScrollRect list
    {
        /// <summary>
        /// Same rule for category groups: CategoryGroupPrefab if set, else base creation, cast to
        /// CategoryGroupView.
        /// </summary>
        public override uFrame.MVVM.ViewBase CategoryGroupsCreateView(uFrame.MVVM.ViewModel viewModel) {
            if (CategoryGroupPrefab == null) {
                return base.CategoryGroupsCreateView(viewModel) as CategoryGroupView;
            }
            else {
                return InstantiateView(CategoryGroupPrefab, viewModel) as CategoryGroupView;
            }
        }
    }

}
