using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Host;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace MatchThree.Tests
{
    [Collection("engine")]
    public class BlockPuzzleTests
    {
        private readonly string _folder = TestData.NewFolder();
        private GameHost _host;

        private static BlockPuzzleRootViewModel Root
        {
            get { return (BlockPuzzleRootViewModel)uFrameKernel.Container.Resolve(typeof(BlockPuzzleRootViewModel), "BlockPuzzleRoot"); }
        }

        private static BlockPuzzleBoardViewModel Board
        {
            get { return (BlockPuzzleBoardViewModel)Root.Board; }
        }

        private static string Shown(string name)
        {
            return GameHost.Find(name).GetComponent<Text>().text;
        }

        private void Boot()
        {
            _host = TestData.Boot("BlockPuzzle", _folder);
            _host.Execute("wait 1");
        }

        private void Play()
        {
            _host.Execute("button ArcadePlayBtn");
            _host.Execute("wait 1");
        }

        private void Run(string line)
        {
            _host.Execute(line);
            _host.Execute("wait 1");
        }

        /// <summary>Drags tray piece k so that its bottom-left cell lands on board cell (col, row).</summary>
        private void Drag(int slot, int col, int row)
        {
            Run(DragLine(slot, col, row));
        }

        private static string DragLine(int slot, int col, int row)
        {
            var item = GameHost.Find("Item" + slot);
            var press = item.GetComponentsInChildren<BlockPuzzleTileView>()[0].transform.position;
            var move = (new Vector3(-360 + 80 * col, -260 + 80 * row) - item.transform.position - new Vector3(0, 40)) / 0.95f;
            return string.Format(CultureInfo.InvariantCulture, "drag {0} {1} {2} {3}", press.x, press.y, press.x + move.x, press.y + move.y);
        }

        /// <summary>Restarts on a saved arcade game holding these board cells, these pieces in slots 0, 1, ... and these hints, then continues it.</summary>
        private void Continue(IEnumerable<Point> cells, BlockPuzzleItem[] pieces, int hints)
        {
            Boot();
            var level = (BlockPuzzleLevel)LevelManagerService.Instance.EndlessCategoryGroups[0].Categories[0].Levels[0].Clone();
            level.TargetScore = 100;
            new BlockPuzzleGameSave("BlockPuzzleArcade")
            {
                Level = level,
                GameSaveStats = new BlockPuzzleSaveStats
                {
                    Tiles = cells.Select(p => new BlockPuzzleTile { Point = p }).ToList(),
                    Items = pieces.Select((p, k) => new BlockPuzzleItemSave { Active = true, Descriptor = p, Slot = k, Color = k }).ToList()
                }
            }.Save(true);
            PlayerPrefs.SetInt("nHints", hints);
            Boot();
            Play();
            Run("button ArcadeConfirmYes");
        }

        private static BlockPuzzleItem Piece(int cols, int rows)
        {
            return new BlockPuzzleItem { Col = cols, Row = rows, Points = Enumerable.Repeat(true, cols * rows).ToArray() };
        }

        /// <summary>Two cells in each row, five apart and one further right on each next row: no row or column full, no five free cells in a row.</summary>
        private static IEnumerable<Point> Staggered()
        {
            return Enumerable.Range(0, 10).SelectMany(r => new[] { new Point(r % 5, r), new Point(r % 5 + 5, r) });
        }

        [Fact]
        public void PlayStartsAnArcadeGameAndAfterARestartConfirmPlayContinuesOrStartsAfresh()
        {
            Boot();
            Play();
            Assert.Equal(GameState.Play, Root.State);
            Assert.Equal(GamePlayMode.Endless, Root.PlayMode);
            Assert.All(Board.Items, item => Assert.True(item.Active));
            Drag(0, 0, 0);
            var board = Board.GetCurrentMap();
            var score = Root.TotalScore;
            var tray = _host.Show("Tray") + Shown("TrayText");
            Assert.True(score > 0);

            Boot();
            Play();
            Assert.Equal(PopupEnum.ConfirmPlay, PopupManager.Instance.CurrentPopup);
            Run("button ArcadeConfirmYes");
            Assert.Equal(board, Board.GetCurrentMap());
            Assert.All(Board.Items.Where(item => item.Active), item => Assert.True(item.Display));
            Assert.Equal(score, Root.TotalScore);
            Assert.Equal(score.ToString(), Shown("TxtTotalScore"));
            Assert.Equal(tray, _host.Show("Tray") + Shown("TrayText"));

            Boot();
            Play();
            Run("button ArcadeConfirmNo");
            Assert.Equal(0, Board.GetCurrentMap().CountValue(true));
            Assert.Equal(0, Root.TotalScore);
            Assert.All(Board.Items, item => Assert.True(item.Active));
        }

        [Fact]
        public void ADraggedPieceIsPlacedWhereItFitsAndGoesBackWhereItDoesNot()
        {
            Continue(new Point[0], new[] { Piece(2, 2), Piece(2, 2), Piece(2, 2) }, 5);
            var shadow = new List<bool>();
            Board.DragItemShadow.ActiveProperty.Subscribe(shadow.Add);
            var cells = Board.Items[0].Descriptor.Map.CountValue(true);

            Drag(0, 0, 0);
            Assert.False(Board.Items[0].Active);
            Assert.Equal(cells, Board.GetCurrentMap().CountValue(true));
            Assert.Equal(cells, Root.Score);
            Assert.Contains(true, shadow);
            Assert.False(Board.DragItemShadow.Active);
            var save = new BlockPuzzleGameSave("BlockPuzzleArcade");
            save.Load();
            Assert.Equal(cells, save.GameSaveStats.Tiles.Count);
            Assert.Equal(cells, save.GameSaveStats.Score);

            // The second piece overlaps the first.
            Drag(1, 0, 0);
            Assert.True(Board.Items[1].Active);
            Assert.Equal("Slot1", GameHost.Find("Item1").transform.parent.name);
            Assert.Equal(cells, Root.Score);

            Drag(1, 5, 0);
            Drag(2, 0, 5);
            Assert.Equal(3 * cells, Root.Score);
            Assert.Equal(new[] { 0, 1, 2 }, Board.Items.Where(item => item.Active).Select(item => item.SpawnSlot));
        }

        [Fact]
        public void AHintSpendsOneAndGivesANewTrayButNothingAtZero()
        {
            Boot();
            Play();
            Drag(0, 0, 0);
            Run("button HintBtn");
            Assert.Equal(4, Root.HintCount);
            Assert.All(Board.Items, item => Assert.True(item.Active));

            // Each piece draws its own shape, so some tray holds more than one.
            var trays = new List<string> { Shown("TrayText") };
            for (int i = 0; i < 4; i++)
            {
                Run("button HintBtn");
                trays.Add(Shown("TrayText"));
            }
            Assert.Contains(trays, tray => tray.Split('\n').Select(line => line.Split(' ').Last()).Distinct().Count() > 1);
            Drag(0, 5, 5);
            Run("button HintBtn");
            Assert.Equal(0, Root.HintCount);
            Assert.False(Board.Items[0].Active);
        }

        [Fact]
        public void ReachingTheTargetStartsTheNextRoundWithOneMoreHintOnAClearBoard()
        {
            Continue(Enumerable.Range(1, 9).Select(c => new Point(c, 0)), new[] { Piece(1, 1), Piece(1, 1) }, 5);
            Root.Score = 99;

            // The winning piece also clears row 0: the next round keeps the total with the clear.
            Drag(0, 0, 0);
            var total = Root.TotalScore;
            Run("wait 5");
            Assert.Equal(total, Root.TotalScore);
            Assert.Equal(GameState.Play, Root.State);
            Assert.Equal(1, Root.LevelId);
            Assert.Equal(150, ((BlockPuzzleLevel)Root.LevelDescriptor).TargetScore);
            Assert.Equal(6, Root.HintCount);
            Assert.Equal(0, Root.Score);
            Assert.Equal(0, Board.GetCurrentMap().CountValue(true));
            Assert.All(Board.Items, item => Assert.True(item.Active));
            Assert.Equal("ROUND 2", Shown("PlayTxtLevel"));

            // Past the table of five targets, each round adds the last step: round 6 needs 350.
            LevelManagerService.Instance.EndlessLevelSystem.SetCurrentLevel(0, 0, 4);
            Assert.Equal(350, ((BlockPuzzleLevel)LevelManagerService.Instance.EndlessLevelSystem.NextLevel.Descriptor).TargetScore);
            LevelManagerService.Instance.EndlessLevelSystem.SetCurrentLevel(0, 0, 5);
            Assert.Equal(350, ((BlockPuzzleLevel)LevelManagerService.Instance.EndlessLevelSystem.CurrentLevel.Descriptor).TargetScore);
        }

        [Fact]
        public void ACellPlacedWhileARowBurstsIsDrawn()
        {
            Continue(Enumerable.Range(1, 9).SelectMany(c => new[] { new Point(c, 0), new Point(c, 1) }), new[] { Piece(1, 1), Piece(1, 1), Piece(1, 1) }, 5);

            // Row 0 clears and its tiles go back to the pool; then row 1 clears, and a cell is
            // placed while it still bursts.
            Drag(0, 0, 0);
            _host.Execute(DragLine(1, 0, 1));
            Drag(2, 0, 5);
            var drawn = _host.Show("BlockPuzzleBoard").Split('\n').Count(line => line.Contains("BlockPuzzleTileView"));
            Assert.Equal(1, Board.GetCurrentMap().CountValue(true));
            Assert.Equal(1, drawn);
        }

        [Fact]
        public void WithNoFitAndNoHintTheGameIsOverAndTheBestScoreIsKeptUntilCleared()
        {
            Boot();
            PlayerPrefs.SetInt("Best", 500);
            Continue(Staggered(), new[] { Piece(1, 1), Piece(5, 1) }, 0);

            Drag(0, 1, 0);
            Assert.Equal(GameState.GameOver, Root.State);
            Assert.Equal(PopupEnum.GameOver, PopupManager.Instance.CurrentPopup);
            Assert.Equal("1", Shown("TxtGameOverScore"));
            Assert.Equal("500", Shown("TxtGameOverBest"));

            Run("button BtnClose");
            Run("button BtnHome");
            Run("button ClearBtn");
            Assert.Equal(0, PlayerPrefs.GetInt("Best"));
            Assert.Equal("0", Shown("TxtStatsBestScore"));
        }

        [Fact]
        public void FullRowsAndColumnsClearTogetherAndScoreOnlyTheHighestBonus()
        {
            var cells = Enumerable.Range(2, 8).SelectMany(i => new[] { new Point(i, 0), new Point(i, 1), new Point(0, i), new Point(1, i) });
            Continue(cells, new[] { Piece(2, 2) }, 5);

            Drag(0, 0, 0);
            // 4 placed, 36 cleared in rows 0, 1 and columns 0, 1, and 15 for 35 or more.
            Assert.Equal(55, Root.Score);
            Assert.Equal(55, Root.TotalScore);
            Assert.Equal(0, Board.GetCurrentMap().CountValue(true));
        }

        [Fact]
        public void APieceReachingPastTheEdgeDoesNotFitAndHidesTheShadow()
        {
            Continue(new Point[0], new[] { Piece(4, 1) }, 5);
            var shadow = new List<bool>();
            Board.DragItemShadow.ActiveProperty.Subscribe(shadow.Add);

            Drag(0, 7, 0);
            // Hidden over the last cell, before the drop hid it again.
            Assert.False(shadow[shadow.Count - 2]);
            Assert.True(Board.Items[0].Active);
            Assert.Equal(0, Board.GetCurrentMap().CountValue(true));

            Drag(0, 6, 0);
            Assert.Equal(4, Board.GetCurrentMap().CountValue(true));
        }

        [Fact]
        public void NoFitWithAHintLeftIsNoGameOverAndTheHintGivesPiecesThatFit()
        {
            Continue(Staggered(), new[] { Piece(1, 1), Piece(5, 1) }, 1);

            Drag(0, 1, 0);
            Assert.True(Board.NoMovePossible());
            Assert.Equal(GameState.Play, Root.State);

            Run("button HintBtn");
            Assert.Equal(0, Root.HintCount);
            Assert.False(Board.NoMovePossible());
            Assert.Equal(GameState.Play, Root.State);
        }
    }
}
