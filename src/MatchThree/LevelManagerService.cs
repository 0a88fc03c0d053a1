/*
 * Drives the level-select flow: it turns category and level selections into screen requests and
 * StartLevelCommand events, rebuilds the level slots of the chosen category, and records finished
 * levels. Setup builds StandardLevelSystem from the category definitions, makes sure the
 * PlayerLevelData table exists, loads player records, and subscribes to the current-category
 * property and the selection and screen events. Selecting a category sets CurrentCategoryProperty,
 * whose subscription runs InitLevelSlot and, through it, UpdateLevelSlot; SaveLevelData stores a
 * result and refreshes the same slots. Progress, unlock states and slot stars are all recomputed
 * from PlayerDataManager.LevelData, the shared source of player results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;

using SQLite4Unity3d;

namespace MatchThree
{
    public class LevelManagerService : LevelManagerServiceDeclarace
    {
        /// <summary>
        /// Set in Awake, and each Awake overwrites it, so it refers to the most recently awakened
        /// service.
        /// </summary>
        public static LevelManagerService Instance;

        public StarMode StarMode = StarMode.ThreeStar;

        private void Awake()
        {
            Instance = this;
        }

        public override void Setup()
        {
            base.Setup();
            //create category from definitions
            StandardLevelSystem = new StandardLevelSystem(StandardCategoryGroups);
            // The level system is initialised before any handler is subscribed, so selections that
            // arrive later find it ready.
            StandardLevelSystem.Init();

            // SQLite-net's CreateTable creates the PlayerLevelData table only when it does not
            // exist, so running Setup again keeps saved rows. The connection is closed before
            // player data is loaded.
            var conn = SQLiteManagerService.Instance.Connection("MyDB.db");
            conn.CreateTable<PlayerLevelData>();
            conn.Close();


            //load data
            PlayerDataManager.LoadData();

            // DistinctUntilChanged keeps a reselect of the same category from rebuilding its
            // slots. The empty value handed over on subscribe has no slots to build.
            this.CurrentCategoryProperty
                .DistinctUntilChanged()
                .Where(category => category != null)
                .Subscribe(this.OnCurrentCategoryViewModelChanged);

            //Start and Play a level from the level select screen
            this.OnEvent<CategorySelectCommand>()
                .Subscribe(data => OnCategorySelect(data.Sender as CategoryViewModel));

            // Routes a slot press to OnLevelSelect with the pressed slot's view model.
            this.OnEvent<LevelSelectCommand>()
                .Subscribe(data => OnLevelSelect(data.Sender as LevelSlotViewModel));

            // The service also handles its own screen requests. Opening the category screen
            // refreshes every category's stars and lock state, and opening the level screen
            // publishes the current category's progress string.
            this.OnEvent<RequestMainMenuScreenCommand>()
                .Subscribe(data =>
                {
                    if (data.ScreenType == typeof(CategorySelectScreenViewModel))
                    {
                        UpdateCategoryProgress();
                    }
                    else if (data.ScreenType == typeof(LevelSelectScreenViewModel))
                    {
                        // This is the same computation as GetCategoryProgress. With records of 3,
                        // 2 and 0 stars the numerator is 5, and total is the level count, giving
                        // 5/12 for a twelve-level category. Indexing CategoryGroups and Categories
                        // by GroupId and Id relies on those ids matching list positions.
                        var categoryDatas = PlayerDataManager.LevelData.Where(x => x.GroupId == CurrentCategory.GroupId && x.CategoryId == CurrentCategory.Id).ToList();
                        var categoryDatas_Passed = categoryDatas.Where(level => level.nStar > 0);
                        int passedCount = categoryDatas_Passed.Sum(level => level.nStar);
                        int total = CurrentLevelSystem.CategoryGroups[CurrentCategory.GroupId].Categories[CurrentCategory.Id].Levels.Count;

                        var eventObject = new LevelScreenOnEvent();
                        eventObject.Progress = (passedCount + "/" + total);

                        Publish(eventObject);
                    }
                });
        }

        /// <summary>
        /// Runs for each distinct non-null category set on CurrentCategoryProperty. The root view
        /// model is pointed at the category before its slots are rebuilt.
        /// </summary>
        private void OnCurrentCategoryViewModelChanged(CategoryViewModel currentCategoryVM)
        {
            LevelSelectRoot.CurrentCategory = currentCategoryVM;
            InitLevelSlot();
        }

        /// <summary>
        /// Every page and slot is switched off first, so slots beyond the new category's level
        /// count stay hidden after UpdateLevelSlot switches on the ones it fills. A page is then
        /// shown only if at least one of its slots was switched on.
        /// </summary>
        private void InitLevelSlot()
        {
            //deactivate current pages
            foreach (var CurrentPage in LevelSelectRoot.Pages)
            {
                CurrentPage.Active = false;
                foreach (var CurrentLevelSlot in CurrentPage.LevelSlots)
                {
                    CurrentLevelSlot.Active = false;
                }
            }

            // Progress is a star sum, not a level count: records with 3, 2 and 0 stars give 5.
            var categoryDatas = PlayerDataManager.LevelData.Where(x => x.GroupId == CurrentCategory.GroupId && x.CategoryId == CurrentCategory.Id).ToList();
            var categoryDatas_Passed = categoryDatas.Where(level => level.nStar > 0);
            int passedCount = categoryDatas_Passed.Sum(level => level.nStar);
            CurrentCategory.Progress = passedCount;

            UpdateLevelSlot();

            foreach (var CurrentPage in LevelSelectRoot.Pages)
            {
                CurrentPage.Active = (CurrentPage.LevelSlots.Count(slot => slot.Active) > 0);
            }


        }

        /// <summary>
        /// Fills one slot per level in the category descriptor, taking stars from the matching
        /// record (0 when there is none) and the lock state from GetSlotState. It then asks the
        /// menu to open on the page holding the level after the highest recorded one.
        /// </summary>
        public void UpdateLevelSlot()
        {
            var categoryDatas = PlayerDataManager.LevelData.Where(x => x.GroupId == CurrentCategory.GroupId && x.CategoryId == CurrentCategory.Id).ToList();

            var category = StandardLevelSystem.GetCategoryDescirptor(CurrentCategory.GroupId, CurrentCategory.Id);
            for (int i = 0; i < category.Levels.Count; i++)
            {
                // Records are already filtered to this category, so a missing record for level i
                // leaves the slot at 0 stars.
                var currentLevelData = categoryDatas.Find(level => level.LevelId == i && level.CategoryId == CurrentCategory.Id);
                var currentLevelSlot = LevelSelectRoot.GetLevelSlot(i);
                currentLevelSlot.LevelId = i;
                currentLevelSlot.nStar = currentLevelData == null ? 0 : currentLevelData.nStar;
                currentLevelSlot.Active = true;
                // The award flag comes from the level descriptor, not from player data, so it
                // shows whether or not the level was played.
                currentLevelSlot.Award = category.Levels[i].Award;
                currentLevelSlot.State = GetSlotState(categoryDatas, i, CurrentCategory.Descriptor.LevelUnlockCondition);
            }

            // last is the highest recorded LevelId, or -1 when there are no records. With six
            // slots per page: no records give floor(0/6) = page 0, last = 4 gives floor(5/6) =
            // page 0, and last = 5 gives floor(6/6) = page 1. The first page's slot count is used
            // as the size of every page.
            int last = categoryDatas.Select(x => x.LevelId).DefaultIfEmpty(-1).Max();
            //set current page
            int currentPage = Mathf.FloorToInt((last + 1)*1f / LevelSelectRoot.Pages[0].LevelSlots.Count);

            Publish(new SetStartPageEvent() { PageNumber = currentPage, Page = PageEnum.LevelSelect });

        }

        /// <summary>
        /// Any level with a stored record counts as Passed, whatever the unlock rule. Under
        /// PreviousFinished with records for levels 0, 1 and 2 (last = 2), level 3 is Indicated and
        /// levels 4 onward are Locked; with no records last is -1, so level 0 is Indicated. A lower
        /// level without a record logs an error and falls through to Unlocked, as does any other
        /// rule.
        /// </summary>
        private LevelSlotState GetSlotState(List<PlayerLevelData> data, int levelId, LevelInCategoryUnlockCondition unlockCondition)
        {
            if (data.Find(x => x.LevelId == levelId) != null)
            {
                return LevelSlotState.Passed;
            }

            if (unlockCondition == LevelInCategoryUnlockCondition.None)
            {
                return LevelSlotState.Unlocked;
            }
            else if (unlockCondition == LevelInCategoryUnlockCondition.PreviousFinished)
            {
                int last = data.Select(x => x.LevelId).DefaultIfEmpty(-1).Max();
                if (levelId > last + 1)
                {
                    return LevelSlotState.Locked;
                }
                else if (levelId == last + 1)
                {
                    return LevelSlotState.Indicated;
                }
                else
                {
                    Debug.LogError("This level must be locked, there must be something wrong happened");
                }
            }
            return LevelSlotState.Unlocked;
        }

        /// <summary>
        /// Switches the current system to StandardLevelSystem and fills a missing descriptor before
        /// its unlock rule is read.
        /// </summary>
        void OnCategorySelect(CategoryViewModel categoryViewModel)
        {
            CurrentLevelSystem = StandardLevelSystem;

            if (categoryViewModel.Descriptor == null)
            {
                categoryViewModel.Descriptor = StandardLevelSystem.GetCategoryDescirptor(categoryViewModel.GroupId, categoryViewModel.Id);
            }

            if (categoryViewModel.IsUnlocked)
            {
                // The category is set before the screen request is published, so the subscription
                // has rebuilt the slots and the level-screen handler reads this category.
                CurrentCategoryProperty.Value = categoryViewModel;
                Publish(new RequestMainMenuScreenCommand() { ScreenType = typeof(LevelSelectScreenViewModel) });
            }
            else 
            {
                if (categoryViewModel.Descriptor.UnlockCondition == CategoryUnlockCondition.Stars)
                {
                    // TotalStar here is the value last computed by UpdateCategoryProgress.
                    UnlockPopupController.Instance.ShowPopup(categoryViewModel.Descriptor.nStarCondition, TotalStar);
                }
                else if (categoryViewModel.Descriptor.UnlockCondition == CategoryUnlockCondition.PreviousFinished)
                {
                    // Shows the previous category's name from the first group that holds this
                    // descriptor at a position above 0. A category that is first in its group
                    // shows no popup.
                    foreach (var categoryGroup in StandardLevelSystem.CategoryGroups)
                    {
                        var index = categoryGroup.Categories.IndexOf(categoryViewModel.Descriptor);
                        if (index > 0)
                        {
                            UnlockPopupController.Instance.ShowPopup(categoryGroup.Categories[index - 1].CategoryName);
                            break;
                        }
                    }
                }
            }
        }

        void OnLevelSelect(LevelSlotViewModel levelSlot)
        {
            // Always switches the current system to StandardLevelSystem, so a later PlayLevel
            // moves within the standard levels.
            CurrentLevelSystem = StandardLevelSystem;

            // SetCurrentLevel reports whether the level exists in the current category, and only
            // then is a StartLevelCommand published with the system's CurrentLevel.
            if (StandardLevelSystem.SetCurrentLevel(CurrentCategory.GroupId, CurrentCategory.Id, levelSlot.LevelId))
            {
                Publish(new StartLevelCommand() { Input = StandardLevelSystem.CurrentLevel });
            }
            else
            {
                Debug.Log("Not found descriptor for level " + levelSlot.LevelId);
            }
        }


        /// <summary>
        /// Only Level mode is handled, and any other mode throws. An unknown category is logged
        /// and ignored.
        /// </summary>
        public void PlayCategoryButton(int categoryId, GamePlayMode playMode, int groupId = 0)
        {
            if (playMode == GamePlayMode.Level)
            {
                CurrentLevelSystem = StandardLevelSystem;

                //look up category
                var category = GetCategoryVM(groupId, categoryId);
                // GetCategoryVM searches the view models under LevelSelectRoot, so a category
                // absent there is logged and ignored even if its definition exists.
                if (category == null)
                {
                    Debug.Log(string.Format("CategoryId = {0} not found", categoryId));
                    return;
                }

                if (category.Descriptor == null)
                {
                    category.Descriptor = StandardLevelSystem.GetCategoryDescirptor(groupId, categoryId);
                }

                // Setting the property rebuilds the slots through the Setup subscription, unless
                // the same category is already current.
                CurrentCategoryProperty.Value = category;
                Publish(new RequestMainMenuScreenCommand() { ScreenType = typeof(LevelSelectScreenViewModel) });
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Moves relative to CurrentLevelSystem, which only a category or level selection sets
        /// here, so a selection must come before this call.
        /// </summary>
        public void PlayLevel(LevelDirection LevelDirection)
        {
            print("PlayLevel"+LevelDirection);
            if (CurrentLevelSystem.SetCurrentLevel(LevelDirection))
            {
                Publish(new StartLevelCommand() { Input = CurrentLevelSystem.CurrentLevel });

            }
            else
            {
                Debug.LogError("Not found level for " + LevelDirection);
            }
        }


        void UpdateCategoryProgress()
        {
            // TotalStar is recomputed first because the Stars rule below compares against it, and
            // the locked-category popup later reads the same value.
            TotalStar = PlayerDataManager.LevelData.Sum(x => x.nStar);
            CategoryScreenOnEvent eventObject = new CategoryScreenOnEvent();
            eventObject.nStars = TotalStar;
            Publish(eventObject);

            for (int i = 0; i < StandardLevelSystem.CategoryGroups.Count; i++)
            {
                for (int j = 0; j < StandardLevelSystem.CategoryGroups[i].Categories.Count; j++)
                {
                    // Loop indices i and j are passed as group and category ids, which assumes ids
                    // equal list positions and that a view model exists for each pair.
                    var categoryVm = GetCategoryVM(i, j);
                    var descriptor = StandardLevelSystem.GetCategoryDescirptor(categoryVm.GroupId, categoryVm.Id);
                    // Only records with at least one star count toward progress.
                    categoryVm.Progress = PlayerDataManager.LevelData.Where(level => level.GroupId == i && level.CategoryId == j && level.nStar > 0).Sum( level => level.nStar);
                    if (descriptor.UnlockCondition == CategoryUnlockCondition.None)
                    {
                        categoryVm.IsUnlocked = true;
                    }
                    else if (descriptor.UnlockCondition == CategoryUnlockCondition.PreviousFinished)
                    {
                        // Starts unlocked, so a category that is first in its group (index 0) or
                        // found in no group stays open. Otherwise it follows whether the previous
                        // category in its group is finished.
                        categoryVm.IsUnlocked = true;
                        foreach (var categoryGroup in LevelSelectRoot.CategoryGroups)
                        {
                            var index = categoryGroup.Categories.IndexOf(categoryVm);
                            if (index > 0)
                            {
                                var previousCategoryVM = categoryGroup.Categories[index - 1];
                                categoryVm.IsUnlocked = IsCategoryFinish(previousCategoryVM, this.PlayerDataManager.LevelData);
                                break;
                            }
                        }
                    }
                    else if (descriptor.UnlockCondition == CategoryUnlockCondition.Stars)
                    {
                        // For example, 12 total stars against a condition of 10 unlocks the
                        // category, and 9 does not.
                        categoryVm.IsUnlocked = TotalStar >= descriptor.nStarCondition ;
                    }
                    else
                    {
                        // Any other unlock rule keeps the category locked.
                        categoryVm.IsUnlocked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a record, and PlayerDataManager.AddData decides whether it is a new record. Only
        /// a new record causes player data to be written and the Award argument to be copied into
        /// the result, so a result not treated as new earns no award. The Award value itself is not
        /// stored in the record.
        /// </summary>
        public SaveLevelDataResult SaveLevelData(int groupdId, int categoryId, int levelId, int nStar, int nMoves, int Award)
        {
            var newRecord = new PlayerLevelData()
            {
                GroupId = groupdId,
                CategoryId = categoryId,
                LevelId = levelId,
                nStar = nStar,
                nMoves = nMoves
            };

            var result = PlayerDataManager.AddData(newRecord);
            if (result.IsNewRecord)
            {
                PlayerDataManager.SaveData();
            }

            if (Award > 0 && result.IsNewRecord)
            {
                result.Award = Award;
            }

            //Update progress
            var categoryVm = GetCategoryVM(groupdId, categoryId);
            // Relies on the category view model existing under LevelSelectRoot. Progress is
            // recomputed from all records, not only the new one.
            categoryVm.Progress = PlayerDataManager.LevelData.Where(level => level.GroupId == groupdId && level.CategoryId == categoryId && level.nStar > 0).Sum( level => level.nStar);

            //Update Level star
            var levelSlot = LevelSelectRoot.GetLevelSlot(levelId);
            // Stars come from the stored record rather than from nStar, so the slot shows what
            // PlayerDataManager kept for this level.
            var levelData = PlayerDataManager.GetLevelData(groupdId, categoryId, levelId);
            levelSlot.nStar = levelData.nStar;

            //unlock next level
            if (CurrentCategory.Descriptor.LevelUnlockCondition == LevelInCategoryUnlockCondition.PreviousFinished)
            {
                // The unlock rule is read from CurrentCategory, so the saved level is assumed to
                // belong to the current category. The last level has no next slot to open.
                if (levelId < CurrentCategory.Descriptor.Levels.Count - 1)
                {
                    if (LevelSelectRoot.GetLevelSlot(levelId + 1) != null)
                    {
                        LevelSelectRoot.GetLevelSlot(levelId + 1).State = LevelSlotState.Unlocked;
                    }
                }
            }
            // UpdateLevelSlot then recomputes every slot of the current category from the records,
            // including its state. The result is published before it is returned.
            UpdateLevelSlot();
            this.Publish(result);

            return result;
        }

        /// <summary>
        /// A category is finished when its count of records with at least one star reaches its
        /// level count, so ten levels need ten starred records. Null data counts as not finished.
        /// </summary>
        public bool IsCategoryFinish(CategoryViewModel categoryViewModel, List<PlayerLevelData> playerData)
        {
            var category = StandardLevelSystem.GetCategoryDescirptor(categoryViewModel.GroupId, categoryViewModel.Id);
            if (playerData != null)
            {
                return (category.Levels.Count <= playerData.Where(x => x.GroupId == categoryViewModel.GroupId && x.CategoryId == categoryViewModel.Id && x.nStar > 0).Count());
            }
            return false;
        }

        public void ContinuePopupConfirm(bool result)
        {
        }

        /// <summary>
        /// Look up category view model
        /// </summary>
        CategoryViewModel GetCategoryVM(int groupId, int categoryId)
        {
            // Linear search that returns the first view model matching both ids, or null when none
            // does.
            foreach (var categoryGroup in LevelSelectRoot.CategoryGroups)
            {
                foreach (var category in categoryGroup.Categories)
                {
                    if (category.GroupId == groupId && category.Id == categoryId)
                    {
                        return category;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the same text as the level-screen event: the star sum over the level count, such
        /// as 5/12.
        /// </summary>
        public string GetCategoryProgress()
        {
            var categoryDatas = PlayerDataManager.LevelData.Where(x => x.GroupId == CurrentCategory.GroupId && x.CategoryId == CurrentCategory.Id).ToList();
            var categoryDatas_Passed = categoryDatas.Where(level => level.nStar > 0);
            int passedCount = categoryDatas_Passed.Sum(level => level.nStar);
            int total = CurrentLevelSystem.CategoryGroups[CurrentCategory.GroupId].Categories[CurrentCategory.Id].Levels.Count;
            var result = passedCount + "/" + total;

            return result;
        }
    }
}
