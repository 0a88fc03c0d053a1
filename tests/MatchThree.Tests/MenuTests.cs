/*
 * Checks the menu parts shared by every game's scene, mostly booted as BlockPuzzle, with one test
 * each using JewelsPop and LayoutTools. It covers screen changes and the back stack, PopupManager
 * showing, queuing and closing popups, and binding components. It also covers info pages whose
 * toggle is saved, the snapping page scroller, and small helpers. Each test gets its own save
 * folder and log. A second Boot on that folder shows what survives a restart. Screen reads the
 * title of the one visible screen from the MainMenuRoot dump.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Host;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace MatchThree.Tests
{
    /// <summary>The menus every game's scene holds, booted as BlockPuzzle.</summary>
    [Collection("engine")]
    public class MenuTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets a fresh save folder and
        /// log.
        /// </summary>
        private readonly string _folder = TestData.NewFolder();
        /// <summary>
        /// Collects host output, which includes "Sound" lines naming each clip played.
        /// </summary>
        private readonly StringWriter _log = new StringWriter();
        private GameHost _host;

        private static BlockPuzzleRootViewModel Root
        {
            // Resolved from the container by type and the name "BlockPuzzleRoot" on every read.
            get { return (BlockPuzzleRootViewModel)uFrameKernel.Container.Resolve(typeof(BlockPuzzleRootViewModel), "BlockPuzzleRoot"); }
        }

        private void Boot()
        {
            _host = TestData.Boot("BlockPuzzle", _folder, _log);
        }

        private void Run(params string[] lines)
        {
            foreach (var line in lines) _host.Execute(line);
        }

        /// <summary>The title of the one screen shown.</summary>
        private string Screen()
        {
            // Assert.Single fails when no screen title is shown or when two are. The text between
            // the first pair of quotes is returned, so `TxtTitle text="MenuScreen"` gives
            // MenuScreen.
            var titles = _host.Show("MainMenuRoot").Split('\n').Where(line => line.Contains("TxtTitle")).ToList();
            Assert.Single(titles);
            return titles[0].Split('"')[1];
        }

        [Fact]
        public void SceneChangeButtonsMoveBetweenScreensBackAndEscapeGoBack()
        {
            Boot();
            Assert.Equal("MenuScreen", Screen());
            Run("button BtnCategory", "wait 0.5");
            Assert.Equal("CategorySelectScreen", Screen());
            Run("button BtnBack", "wait 0.5", "button BtnInstruction", "wait 0.5");
            Assert.Equal("InstructionScreen", Screen());
            // Escape acts as back here, returning from the instruction screen to the menu so that
            // BtnLeaderBoard can be pressed.
            Run("key Escape", "wait 0.5", "button BtnLeaderBoard", "wait 0.5");
            Assert.Equal("LeaderBoardScreen", Screen());
            Run("button BtnHome", "wait 0.5", "button BtnPlay", "wait 0.5");
            Assert.Equal("PlayScreen", Screen());
        }

        [Fact]
        public void TheLevelSelectPagesShowOnlyOnTheirScreens()
        {
            _host = TestData.Boot("JewelsPop", _folder);
            Run("wait 1");
            // Before any category is chosen, the full dump holds no CategoryView.
            Assert.DoesNotContain("CategoryView", _host.Show(null));
            // Goes through the categories, Starter and the first slot to the play screen. The last
            // click at the Starter button's position then finds no category page, and PlayScreen
            // stays shown.
            Run("button BtnCategory", "wait 1", "click 0 660", "wait 1", "click -225 -150", "wait 1", "click 0 660", "wait 1");
            Assert.Equal("PlayScreen", Screen());
        }

        [Fact]
        public void PopupOpensWithAnimationAndSoundBlocksClicksBelowAndClosesWithClose()
        {
            Boot();
            // Five frames after opening, the popup is active and the manager is still Busy.
            Run("wait 1", "button BtnPlay", "wait 0.5", "button BtnStatus", "frames 5");
            var popup = GameHost.Find("PopupStatus");
            Assert.True(popup.activeSelf);
            Assert.True(PopupManager.Instance.Busy);
            Assert.Equal(PopupEnum.Status, PopupManager.Instance.CurrentPopup);
            Assert.Contains("Sound PopupShow.ogg", _log.ToString());

            // BtnEscape lies under the overlay: the click is taken, the game does not pause.
            Run("wait 1", "click 240 860");
            Assert.Equal(GameState.Play, Root.State);

            // The 1.5 s wait covers the hide animation, after which the popup and the Intersitial
            // object are both inactive.
            Run("button BtnClose", "wait 1.5");
            Assert.False(popup.activeSelf);
            Assert.False(GameHost.Find("Intersitial").activeSelf);
            Assert.Equal(PopupEnum.None, PopupManager.Instance.CurrentPopup);
            Assert.Contains("Sound PopupHide.ogg", _log.ToString());
        }

        [Fact]
        public void EventButtonAndBindingComponentsShowWhatTheEventOrPropertySays()
        {
            Boot();
            Assert.True(GameHost.Find("MenuBackground").activeSelf);
            Run("button BtnCategory", "wait 0.5");
            Assert.False(GameHost.Find("MenuBackground").activeSelf);
            Assert.Contains("TxtTotalStars text=\"0\"", _host.Show("CategorySelectScreen"));
            Assert.False(GameHost.Find("ImgStarBadge").activeSelf);
            // Adds a three-star record. Leaving and reopening the category screen makes the total
            // read 3 and shows the star badge.
            LevelManagerService.Instance.PlayerDataManager.AddData(new PlayerLevelData { nStar = 3 });
            Run("button BtnHome", "wait 0.5", "button BtnCategory", "wait 0.5");
            Assert.Contains("TxtTotalStars text=\"3\"", _host.Show("CategorySelectScreen"));
            Assert.True(GameHost.Find("ImgStarBadge").activeSelf);

            Run("button BtnHome", "wait 0.5", "button BtnPlay", "wait 0.5");
            var pause = GameHost.Find("BtnEscape").GetComponent<Button>();
            Assert.True(pause.interactable);
            Assert.True(GameHost.Find("Background").activeSelf);
            // Back at the menu, the pause button is no longer interactable and the play background
            // is hidden.
            Run("button BtnHome", "wait 1");
            Assert.False(pause.interactable);
            Assert.False(GameHost.Find("Background").activeSelf);
        }

        [Fact]
        public void InfoPagesTurnWithNextAndPrevAndKeepDoNotShowAgainAcrossARestart()
        {
            Boot();
            Run("button BtnInstruction", "wait 0.5");
            var shown = _host.Show("InfoPages");
            Assert.Contains("TxtPageNumber text=\"1 of 3\"", shown);
            // Page 1 of 3 has no Prev button, and page 3 has no Next.
            Assert.DoesNotContain("BtnPrev", shown);
            Run("button BtnNext", "button BtnNext");
            shown = _host.Show("InfoPages");
            Assert.Contains("TxtPageNumber text=\"3 of 3\"", shown);
            Assert.Contains("TxtContent text=\"Stars unlock new categories.\"", shown);
            Assert.DoesNotContain("BtnNext", shown);
            Run("button BtnPrev");
            Assert.Contains("TxtPageNumber text=\"2 of 3\"", _host.Show("InfoPages"));
            // This click sets the do-not-show toggle, which reads back as True after the reboot on
            // the same folder.
            Run("click 0 -935");

            Boot();
            Run("button BtnInstruction", "wait 0.5");
            Assert.Contains("ToggleDoNotShow color=(1,1,1,1) interactable=True value=True", _host.Show("InfoPages"));
        }

        [Fact]
        public void PagesSnapOnASwipePastTheDistanceTheDotsFollowAndStartAtPageIsHonoured()
        {
            Boot();
            var snap = GameHost.Find("LeaderBoardSnap").GetComponent<Snap2DScrollRect>();
            var content = snap.GetComponent<ScrollRect>().content;
            var pages = new List<int>();
            snap.onPageChanged += pages.Add;
            // Set before the screen opens, so the first page change reported is to page 2.
            snap.StartAtPage = 2;
            Run("button BtnLeaderBoard", "wait 1.5");
            Assert.Equal(new[] { 2 }, pages);
            // Dot alpha is 1 for the current page and 0.4 for the others.
            Assert.Equal(new[] { 0.4f, 0.4f, 1f }, Dots(snap));
            // Content x is -450 - 900 * page, so page 2 gives -2250 and page 1 gives -1350.
            Assert.Equal(-2250, content.localPosition.x);

            // A 200-unit drag to the right, past the change distance, moves back one page.
            Run("drag 0 0 200 0", "wait 1");
            Assert.Equal(new[] { 2, 1 }, pages);
            Assert.Equal(new[] { 0.4f, 1f, 0.4f }, Dots(snap));
            Assert.Equal(-1350, content.localPosition.x);

            // Under SnapChangeDistance (50), or more vertical than horizontal, the page stays.
            Run("drag 0 0 -40 0", "wait 1", "drag 0 0 -100 -300", "wait 1");
            Assert.Equal(new[] { 2, 1 }, pages);
            Assert.Equal(-1350, content.localPosition.x);
            Assert.Contains("PageWeek color=(1,1,1,1) pos=(0,0) size=(900,1200)", _host.Show("LeaderBoardSnap"));
        }

        private static float[] Dots(Snap2DScrollRect snap)
        {
            // The alpha of each pagination dot's image, in child order.
            return snap.PaginationContainer.GetComponentsInChildren<PaginationScript>().Select(dot => dot.GetComponent<Image>().color.a).ToArray();
        }

        [Fact]
        public void FpsDisplayAnimGroupEditorFunctionExecuteAndMyParticleDoWhatTheySay()
        {
            Boot();
            Assert.Equal(60, Application.targetFrameRate);
            Run("wait 2");
            // At 60 fps each frame takes 1000 / 60 ≈ 16.7 ms.
            Assert.Contains("GUI text=\"16.7 ms (60 fps)\"", _host.Show("GUI"));

            PopupManager.Instance.ShowPopup(PopupEnum.Win).Subscribe();
            Run("wait 1");
            var stars = GameHost.Find("Stars").GetComponent<AnimGroup>();
            // AnimOut deactivates the group once done. AnimIn activates it at once, and
            // IsAnimating stays true until the animation ends.
            EngineLoop.StartCoroutine(stars.AnimOut());
            Assert.True(stars.IsAnimating());
            Run("wait 1");
            Assert.False(stars.gameObject.activeSelf);
            EngineLoop.StartCoroutine(stars.AnimIn());
            Assert.True(stars.gameObject.activeSelf);
            Assert.True(stars.IsAnimating());
            Run("wait 1");
            Assert.False(stars.IsAnimating());

            // The layout tools run EditorFunctionExecute once; its event plays the particle.
            TestData.Boot("LayoutTools", TestData.NewFolder());
            var particle = GameHost.Find("EditorFunctionExecute");
            Assert.True(particle.GetComponent<ParticleSystem>().isPlaying);
            Assert.True(particle.activeInHierarchy);
        }

        [Fact]
        public void BackStack_SettingGoesBackToItsOpener_MenuIgnoresBack()
        {
            Boot();
            Run("button BtnSetting", "wait 0.5", "key Escape", "wait 0.5");
            Assert.Equal("MenuScreen", Screen());
            Run("key Escape", "wait 0.5");
            Assert.Equal("MenuScreen", Screen());
            Run("button BtnPlay", "wait 0.5", "button BtnSetting", "wait 0.5");
            Assert.Equal("SettingScreen", Screen());
            Run("button BtnBack", "wait 0.5");
            Assert.Equal("PlayScreen", Screen());
        }

        [Fact]
        public void BackStack_EscapeWhilePlayingResumesAPauseAndLeavesAfterAWin()
        {
            Boot();
            // Escape while playing opens the pause popup, and a second Escape resumes the game and
            // closes it.
            Run("button BtnPlay", "wait 0.5", "key Escape", "wait 1");
            Assert.Equal(PopupEnum.Pause, PopupManager.Instance.CurrentPopup);
            Run("key Escape", "wait 1");
            Assert.Equal(GameState.Play, Root.State);
            Assert.Equal(PopupEnum.None, PopupManager.Instance.CurrentPopup);

            // After a win in endless mode, Escape leaves the game for the menu.
            Root.PlayMode = GamePlayMode.Endless;
            Root.State = GameState.Win;
            Run("key Escape", "wait 0.5");
            Assert.Equal("MenuScreen", Screen());
        }

        [Fact]
        public void Popups_ASecondPopupWaitsForTheFirstToMoveOut_NoneClosesIt()
        {
            Boot();
            Run("wait 1");
            var status = GameHost.Find("PopupStatus");
            var gameOver = GameHost.Find("PopupGameOver");
            PopupManager.Instance.ShowPopup(PopupEnum.Status).Subscribe();
            Run("wait 1");
            PopupManager.Instance.ShowPopup(PopupEnum.GameOver).Subscribe();
            // Ten frames in, the status popup is still showing, because GameOver waits for it to
            // move out.
            Run("frames 10");
            Assert.True(status.activeSelf);
            Assert.False(gameOver.activeSelf);
            // After the status popup moves out, GameOver replaces it.
            Run("wait 1");
            Assert.False(status.activeSelf);
            Assert.True(gameOver.activeSelf);
            Assert.Equal(PopupEnum.GameOver, PopupManager.Instance.CurrentPopup);

            // Asking for None closes the current popup.
            PopupManager.Instance.ShowPopup(PopupEnum.None).Subscribe();
            Run("wait 1");
            Assert.False(gameOver.activeSelf);
            Assert.Equal(PopupEnum.None, PopupManager.Instance.CurrentPopup);
        }

        [Fact]
        public void Popups_LeavingAScreenClosesItsPopupAndWaitsForItToMoveOut()
        {
            Boot();
            // The click at -240 860 leaves the status popup open on the play screen.
            Run("wait 1", "button BtnPlay", "wait 0.5", "click -240 860", "wait 1");
            // BtnHome clears the current popup at once. The screen stays PlayScreen while the
            // popup moves out, and the menu shows only after that.
            Run("button BtnHome", "frames 5");
            Assert.Equal(PopupEnum.None, PopupManager.Instance.CurrentPopup);
            Assert.True(PopupManager.Instance.Busy);
            Assert.Equal("PlayScreen", Screen());
            Run("wait 1");
            Assert.False(GameHost.Find("PopupStatus").activeSelf);
            Assert.Equal("MenuScreen", Screen());
        }
    }
}
