/*
 * Boots the MazeGame and LayoutTools scenes through the host. It checks that a level chosen from
 * the category screen starts with the level manager's descriptor and records its win. It checks
 * that an endless game saved and rebooted continues from its level. It also checks the sizes and
 * positions of the grid tools' tile images. Vector checks use NearComparer, which allows 0.01 per
 * axis.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static MatchThree.Tests.TestData;

namespace MatchThree.Tests
{
    [Collection("engine")]
    public class MazeGameTests
    {
        static MazeGameRootViewModel Root => MazeGameService.Instance.MazeGameRoot;

        [Fact]
        public void AChosenLevelStartsAndItsWinIsRecorded()
        {
            var log = new StringWriter();
            // The log writer collects host output, so the end of the test can check that no line
            // reported an error.
            var host = TestData.Boot("MazeGame", TestData.NewFolder(), log);
            // Opens the categories, picks the category at 0 660, then the first level slot at -225
            // -150.
            Run(host, "button BtnCategories", "click 0 660", "wait 0.5", "click -225 -150", "wait 0.5");

            var level = LevelManagerService.Instance.StandardCategoryGroups[0].Categories[0].Levels[0];
            Assert.Same(level, Root.LevelDescriptor);
            Assert.Same(level, Root.Board.LevelDescriptor);
            Assert.Equal(GamePlayMode.Level, Root.PlayMode);
            Assert.Equal(GameState.Play, Root.State);

            Run(host, "button BtnWin");

            Assert.Equal(GameState.Win, Root.State);
            // The win is stored under indices 0, 0, 0, and the second slot becomes the indicated
            // one.
            Assert.NotNull(LevelManagerService.Instance.PlayerDataManager.GetLevelData(0, 0, 0));
            Assert.Equal(LevelSlotState.Indicated, LevelManagerService.Instance.LevelSelectRoot.GetLevelSlot(1).State);
            Assert.DoesNotContain("Error:", log.ToString());
        }

        [Fact]
        public void ASavedEndlessGameContinuesAfterARestart()
        {
            var folder = TestData.NewFolder();
            var host = TestData.Boot("MazeGame", folder);
            Run(host, "button BtnNewGame", "wait 0.5");
            Assert.Equal(GamePlayMode.Endless, Root.PlayMode);
            Assert.Equal(GameState.Play, Root.State);
            Assert.Equal(0, Root.LevelId);

            // Moves to level 1 before saving, so a continued game can be told apart from a new one
            // at level 0.
            Run(host, "button BtnNextLevel", "wait 0.5", "button BtnSave");
            Assert.Equal(1, Root.LevelId);

            host = TestData.Boot("MazeGame", folder);
            // Right after the reboot the root reads level 0. Only Continue loads the saved level
            // 1.
            Assert.Equal(0, Root.LevelId);
            Run(host, "button BtnContinue", "wait 0.5");

            Assert.Equal(1, Root.LevelId);
            Assert.IsType<MazeGameLevel>(Root.Board.LevelDescriptor);
            Assert.Equal(GamePlayMode.Endless, Root.PlayMode);
            Assert.Equal(GameState.Play, Root.State);

            // The continued game saves and moves on like a new one.
            Run(host, "button BtnSave", "button BtnNextLevel");
            Assert.Equal(2, Root.LevelId);
        }

        [Fact]
        public void TheLayoutToolsPlaceTheirImagesOnTheHexaAndPointGrids()
        {
            TestData.Boot("LayoutTools", TestData.NewFolder());

            // 450x350 for 4x3 cells: MyTests takes cells of 100, HexaBoardTest of 100 / HexaRate.
            var hexa = Tiles("HexaBoardTest");
            // Twelve tiles for 4 x 3 cells. They are listed column by column, three per column, so
            // index 10 is column 3, row 1.
            Assert.Equal(12, hexa.Length);
            // 115.47 is the cell size of 100 divided by HexaRate.
            Assert.Equal(new Vector2(115.47f, 115.47f), hexa[0].rectTransform.sizeDelta, Near);
            Assert.Equal(new Vector3(-175f, -86.6f), hexa[0].transform.localPosition, Near);   // cell 0/0
            Assert.Equal(new Vector3(175f, 0f), hexa[10].transform.localPosition, Near);       // cell 3/1, odd row shifted right
            Assert.All(hexa, tile => Assert.Equal("Hexagon", tile.sprite.name));

            var my = Tiles("MyTests");
            Assert.Equal(12, my.Length);
            Assert.Equal(new Vector2(100f, 100f), my[0].rectTransform.sizeDelta, Near);
            Assert.Equal(new Vector3(-151.557f, -75f), my[0].transform.localPosition, Near);
            Assert.Equal(new Vector3(-108.255f, 0f), my[1].transform.localPosition, Near);     // cell 0/1
            Assert.Equal(new Vector3(151.557f, 0f), my[10].transform.localPosition, Near);

            // PointTest puts its one image on the board the last tool left: 4x3 cells of 100.
            var img = GameHost.Find("PointTest").GetComponent<PointTest>().Img;
            // Size and position taken on the 4 x 3 board of cells of 100.
            Assert.Equal(new Vector2(100f, 100f), img.rectTransform.sizeDelta, Near);
            Assert.Equal(new Vector3(-50f, 0f), img.transform.localPosition, Near);
        }

        /// <summary>
        /// Only images named "tile" count, so any other image under the tool is left out.
        /// </summary>
        static Image[] Tiles(string tool) => GameHost.Find(tool).GetComponentsInChildren<Image>().Where(image => image.name == "tile").ToArray();

        static readonly NearComparer Near = new NearComparer();

        /// <summary>
        /// Tolerant comparison for float vectors. GetHashCode returns 0 for every vector, so
        /// equality rests on Equals alone.
        /// </summary>
        class NearComparer : IEqualityComparer<Vector3>, IEqualityComparer<Vector2>
        {
            public bool Equals(Vector3 a, Vector3 b) => Mathf.Abs(a.x - b.x) < 0.01f && Mathf.Abs(a.y - b.y) < 0.01f && Mathf.Abs(a.z - b.z) < 0.01f;
            public bool Equals(Vector2 a, Vector2 b) => Mathf.Abs(a.x - b.x) < 0.01f && Mathf.Abs(a.y - b.y) < 0.01f;
            public int GetHashCode(Vector3 v) => 0;
            public int GetHashCode(Vector2 v) => 0;
        }
    }
}
