/*
 * Drives the JewelsPop level select through the host and checks the level manager's state after
 * each step. Each test boots on its own save folder, except one that boots twice on the same
 * folder to see what a restart keeps. Input is sent as host command strings. Win calls
 * SaveLevelData directly, so results are recorded without playing a round. The "engine" collection
 * keeps these tests from running in parallel with other classes in that collection.
 */
using System.Collections.Generic;
using System.Linq;
using Host;
using uFrame.Kernel;
using UniRx;
using Xunit;
using static MatchThree.Tests.TestData;

namespace MatchThree.Tests
{
    /// <summary>
    /// The level select of JewelsPop, driven through the host. Its data: categories Starter (open),
    /// Easy (opens when Starter is finished) and Stars (opens with 6 stars), of three, three and two
    /// levels, each level opening when the one before it is played.
    /// </summary>
    [Collection("engine")]
    public class LevelProgressTests
    {
        /// <summary>
        /// Host click positions of the three category buttons. They step down 160 units per
        /// category, from y 660 for Starter to 340 for Stars.
        /// </summary>
        const string Starter = "click 0 660";
        const string Easy = "click 0 500";
        const string Stars = "click 0 340";

        /// <summary>
        /// Level slots lie four to a row, 150 apart in both directions. For example, i = 1 gives
        /// "click -75 -150" and i = 5 gives "click -75 -300".
        /// </summary>
        static string Slot(int i) => "click " + (-225 + 150 * (i % 4)) + " " + (-150 - 150 * (i / 4));

        /// <summary>
        /// Read on each use, so after a second Boot the property returns whatever Instance holds at
        /// that moment.
        /// </summary>
        static LevelManagerService Levels => LevelManagerService.Instance;

        static JewelsPopRootViewModel Root => JewelsPopService.Instance.JewelsPopRoot;

        /// <summary>Boots JewelsPop and asks for the category screen, as the menu's category button does.</summary>
        static GameHost Boot(string folder)
        {
            // The folder holds the save data, so booting again on the same folder reloads earlier
            // results.
            var host = TestData.Boot("JewelsPop", folder);
            OpenCategories(host);
            return host;
        }

        static void OpenCategories(GameHost host)
        {
            uFrameKernel.EventAggregator.Publish(new RequestMainMenuScreenCommand { ScreenType = typeof(CategorySelectScreenViewModel) });
            // The wait lets the screen change finish before any click. The tests call this again
            // after recording wins and before reading Unlocked, so those checks see the category
            // screen as reopened after the results.
            host.Execute("wait 1");
        }

        static LevelSlotState[] SlotStates()
        {
            // Slots from every page are flattened and only Active ones are kept, so a category of
            // three levels yields exactly three states in page order.
            return Levels.LevelSelectRoot.Pages.SelectMany(page => page.LevelSlots).Where(slot => slot.Active).Select(slot => slot.State).ToArray();
        }

        /// <summary>
        /// Index into the first category group: 0 is Starter, 1 is Easy and 2 is Stars.
        /// </summary>
        static bool Unlocked(int categoryId) => Levels.LevelSelectRoot.CategoryGroups[0].Categories[categoryId].IsUnlocked;

        /// <summary>What the game service saves when a level of the current category is won.</summary>
        static SaveLevelDataResult Win(int levelId, int stars) => Levels.SaveLevelData(0, Levels.CurrentCategory.Id, levelId, stars, 5, 0);

        /// <summary>
        /// Counts lines whose trimmed text starts with the name followed by a space. This matches a
        /// component line such as "IsLocked ..." but not a longer name that only starts with it.
        /// </summary>
        static int Count(string shown, string name) => shown.Split('\n').Count(line => line.TrimStart().StartsWith(name + " "));

        // One test per job

        [Fact]
        public void ChoosingAnOpenCategoryShowsItsSlotsAndALockedOneTellsWhatOpensIt()
        {
            var host = Boot(TestData.NewFolder());
            Run(host, Starter, "wait 1");

            Assert.Equal("Starter", Levels.CurrentCategory.Descriptor.CategoryName);
            // Only the first level is open. It is Indicated, and the next two stay Locked until
            // the one before each is played.
            Assert.Equal(new[] { LevelSlotState.Indicated, LevelSlotState.Locked, LevelSlotState.Locked }, SlotStates());
            var shown = host.Show("LevelPageSnap");
            Assert.Equal(1, Count(shown, "IsIndicated"));
            Assert.Equal(2, Count(shown, "IsLocked"));

            // Easy is still closed, so choosing it shows the unlock popup naming the category to
            // finish, and the current category stays Starter.
            OpenCategories(host);
            Run(host, Easy, "wait 1");
            Assert.Contains("TxtPreviousCategory text=\"Starter\"", host.Show("CategoryUnlockPopup"));
            Assert.Equal("Starter", Levels.CurrentCategory.Descriptor.CategoryName);
        }

        [Fact]
        public void ChoosingALevelStartsItInTheGame()
        {
            var host = Boot(TestData.NewFolder());
            Run(host, Starter, "wait 1", Slot(1), "wait 1");
            Assert.Null(Levels.StandardLevelSystem.CurrentLevel);   // level 1 is locked: no button to tap

            // Slot(0) is "click -225 -150", the first slot of the top row.
            Run(host, Slot(0), "wait 1");

            Assert.Equal(0, Levels.StandardLevelSystem.CurrentLevel.LevelId);
            Assert.Equal(0, Root.LevelId);
            Assert.Same(Levels.StandardCategoryGroups[0].Categories[0].Levels[0], Root.LevelDescriptor);
            Assert.Equal(GamePlayMode.Level, Root.PlayMode);
        }

        [Fact]
        public void ARecordedResultOpensTheNextLevelAndOutlivesARestart()
        {
            var folder = TestData.NewFolder();
            var host = Boot(folder);
            var published = new List<SaveLevelDataResult>();
            // Collects every published result so the test can check that one Win publishes exactly
            // one event, the same object it returns.
            uFrameKernel.EventAggregator.GetEvent<SaveLevelDataResult>().Subscribe(published.Add);
            Run(host, Starter, "wait 1");

            var result = Win(0, 2);

            Assert.Same(result, Assert.Single(published));
            Assert.True(result.IsNewRecord);
            Assert.Equal(new[] { LevelSlotState.Passed, LevelSlotState.Indicated, LevelSlotState.Locked }, SlotStates());
            Assert.Equal(2, Levels.LevelSelectRoot.GetLevelSlot(0).nStar);
            // A single two-star win leaves the category's Progress at 2.
            Assert.Equal(2, Levels.CurrentCategory.Progress);

            // A second boot on the same folder, so the stars and slot states below can only come
            // from saved data.
            host = Boot(folder);
            Assert.Equal(2, Levels.TotalStar);
            Run(host, Starter, "wait 1");
            Assert.Equal(new[] { LevelSlotState.Passed, LevelSlotState.Indicated, LevelSlotState.Locked }, SlotStates());
            Assert.Equal(2, Levels.LevelSelectRoot.GetLevelSlot(0).nStar);
        }

        [Fact]
        public void NextPreviousAndReplayPlayTheNeighbouringLevels()
        {
            var host = Boot(TestData.NewFolder());
            Run(host, Starter, "wait 1", Slot(0), "wait 1");

            // Starting from level 0, two PlayNext calls reach level 2, and PlayPrevious then goes
            // back to 1.
            Root.GameRoot_PlayNext.Publish();
            Root.GameRoot_PlayNext.Publish();
            Assert.Equal(2, Root.LevelId);
            Root.GameRoot_PlayPrevious.Publish();
            Assert.Equal(1, Root.LevelId);

            // Clearing the descriptor shows that Replay looks it up again from the level id,
            // getting level 1 of Starter.
            Root.LevelDescriptor = null;
            Root.GameRoot_Replay.Publish();
            Assert.Equal(1, Root.LevelId);
            Assert.Same(Levels.StandardCategoryGroups[0].Categories[0].Levels[1], Root.LevelDescriptor);
        }

        [Fact]
        public void ATimeLimitEndsTheRoundWithALossAndPauseStopsTheClock()
        {
            var host = Boot(TestData.NewFolder());
            var ends = new List<GameEndEvent>();
            uFrameKernel.EventAggregator.GetEvent<GameEndEvent>().Subscribe(ends.Add);
            var round = Root;
            // Set before the level starts, as a limit of 2 on time.
            round.LimitType = LimitType.Time;   // as the root view's inspector sets them
            round.nLimit = 2;

            // Play time is about 1 s before the pause. The 5 s spent paused should not count, and
            // 1.5 s more after Resume brings the total to about 2.5 s, past the limit of 2.
            Run(host, Starter, "wait 1", Slot(0));
            host.Execute("wait 1");
            round.GameRoot_Pause.Publish();
            Assert.Equal(GameState.Pause, round.State);
            host.Execute("wait 5");
            round.GameRoot_Resume.Publish();
            Assert.Equal(GameState.Play, round.State);
            Assert.Empty(ends);
            host.Execute("wait 1.5");

            Assert.False(Assert.Single(ends).Win);
            // A further second confirms that the round ends only once.
            host.Execute("wait 1");
            Assert.Single(ends);
        }

        // Unlock rules and slot states

        [Fact]
        public void ACategoryOpensWhenThePreviousOneIsFinishedOrWithEnoughStars()
        {
            var host = Boot(TestData.NewFolder());
            Assert.True(Unlocked(0));
            Assert.False(Unlocked(1));
            Assert.False(Unlocked(2));

            Run(host, Starter, "wait 1");
            // Two one-star wins leave Starter one level short, so Easy stays closed.
            Win(0, 1);
            Win(1, 1);
            OpenCategories(host);
            Assert.False(Unlocked(1));   // two of three levels played

            // Finishing all three Starter levels opens Easy. The total is 3 stars, under the 6
            // that Stars needs, which the popup shows.
            Win(2, 1);
            OpenCategories(host);
            Assert.True(Unlocked(1));
            Assert.False(Unlocked(2));   // 3 stars of 6
            Run(host, Stars, "wait 1");
            var popup = host.Show("CategoryUnlockPopup");
            Assert.Contains("TxtStarsNeeded text=\"6\"", popup);
            Assert.Contains("TxtTotalStars text=\"3\"", popup);

            Run(host, "button BtnClose", "wait 1", Easy, "wait 1");
            Assert.Equal("Easy", Levels.CurrentCategory.Descriptor.CategoryName);
            // A three-star win in Easy raises the total to 6, which opens Stars.
            Win(0, 3);
            OpenCategories(host);
            Assert.True(Unlocked(2));
        }

        [Fact]
        public void WithNoLevelConditionEverySlotIsOpenAndALowerResultKeepsTheBestStars()
        {
            var host = Boot(TestData.NewFolder());
            // Set before Starter is chosen, so the slots are built with the None condition and all
            // three come up Unlocked.
            Levels.StandardCategoryGroups[0].Categories[0].LevelUnlockCondition = LevelInCategoryUnlockCondition.None;
            Run(host, Starter, "wait 1");
            Assert.Equal(new[] { LevelSlotState.Unlocked, LevelSlotState.Unlocked, LevelSlotState.Unlocked }, SlotStates());

            Win(1, 2);
            // A one-star result after a two-star one is not a record, and the slot keeps 2 stars.
            Assert.False(Win(1, 1).IsNewRecord);
            Assert.Equal(2, Levels.LevelSelectRoot.GetLevelSlot(1).nStar);
        }
    }
}
