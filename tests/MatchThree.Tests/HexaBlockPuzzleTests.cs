using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Host;
using UnityEngine;
using Xunit;
using static MatchThree.Tests.TestData;

namespace MatchThree.Tests
{
    /// <summary>
    /// HexaBlockPuzzle played through the host: level play, hint, skills, endless and continue, then
    /// the board rules. The first level of the Hexa category is a 3 x 3 board of seven cells filled by
    /// two pieces: piece 1 on cells 1, 2, 4 and piece 2 on cells 3, 5, 7, 8 (index = row * 3 + col).
    /// </summary>
    [Collection("engine")]
    public class HexaBlockPuzzleTests
    {
        static readonly FieldInfo DragOffset = typeof(HexaBlockItemView).GetField("DragOffsetY", BindingFlags.Instance | BindingFlags.NonPublic);

        static HexaBlockPuzzleRootViewModel Root => LevelManagerService.Instance.GetComponent<HexaBlockPuzzleService>().HexaBlockPuzzleRoot;

        static HexaBlockPuzzleBoardViewModel Board => (HexaBlockPuzzleBoardViewModel)Root.Board;

        static PopupEnum Popup => PopupManager.Instance.CurrentPopup;

        static string At(string command, params Vector3[] points)
        {
            return command + string.Concat(points.Select(p => string.Format(CultureInfo.InvariantCulture, " {0} {1}", p.x, p.y)));
        }

        /// <summary>Boots and plays the first level of the Hexa category, chosen on the level select.</summary>
        static GameHost PlayFirstLevel(string folder)
        {
            var host = TestData.Boot("HexaBlockPuzzle", folder);
            Run(host, "wait 1", "button BtnCategory", "wait 1", "click 0 660", "wait 1", "click -225 -150", "wait 1");
            return host;
        }

        static HexaBlockItemViewModel Piece(int color) => Board.Items.First(item => item.Active && item.Color == color);

        /// <summary>
        /// The drag that lays a piece on its place in the level: from its root tile in the tray to where
        /// the finger ends when the root tile, held DragOffsetY above the finger and eased half way to it
        /// each of the ten frames, comes over the board cell of the piece's root point.
        /// </summary>
        static string DragHome(int color)
        {
            var piece = Piece(color);
            var view = (HexaBlockItemView)piece.View;
            var from = piece.RootTile.View.transform.position;
            var shape = (from - view.transform.position) / view.transform.lossyScale.x;
            var target = Cell(Board.BgTiles, piece.Descriptor.RootPoint);
            var to = ((target - (Vector3)(Vector2)DragOffset.GetValue(view) - shape) * 10 - from) / 9;
            return At("drag", from, to);
        }

        static Vector3 Cell(IEnumerable<HexaBlockTileViewModel> tiles, Point point)
        {
            return tiles.First(tile => tile.Active && tile.Point.Col == point.Col && tile.Point.Row == point.Row).View.transform.position;
        }

        static bool Usable(GameHost host, string skill) => host.Show(skill).Contains(skill + " color=(1,1,1,1) interactable=True");

        // The jobs

        [Fact]
        public void PiecesDraggedOntoTheBoardFillItAndWinTheLevelWithOneStarThenNextPlaysTheNext()
        {
            var host = PlayFirstLevel(TestData.NewFolder());
            Assert.Equal(GameState.Play, Root.State);
            Assert.Equal(2, Board.Items.Count(item => item.Active && item.Display));

            Run(host, DragHome(1));
            Assert.False(Piece(1).Display);
            Assert.Equal(1, Board.TileVMs[1, 0].Value);

            // A tap on the placed piece lifts it back to the tray.
            Run(host, At("click", Cell(Board.Tiles, new Point(1, 0))), "wait 1");
            Assert.Empty(Board.Moves);
            Assert.True(Piece(1).Display);

            Run(host, DragHome(1), DragHome(2), "wait 1");
            Assert.Equal(GameState.Win, Root.State);
            Assert.Equal(PopupEnum.Win, Popup);
            Assert.Contains("BtnPlayNextLevel", host.Show("PopupWin"));
            var record = LevelManagerService.Instance.PlayerDataManager.LevelData.Single();
            Assert.Equal(0, record.LevelId);
            Assert.Equal(1, record.nStar);

            Run(host, "button BtnPlayNextLevel", "wait 1");
            Assert.Equal(GameState.Play, Root.State);
            Assert.Equal(1, Root.LevelId);
            Assert.Equal(3, Board.Items.Count(item => item.Active && item.Display));
            Assert.Empty(Board.Moves);
        }

        [Fact]
        public void HintSpendsOneAndShowsTheCellsOfTheFirstPieceNotInPlace()
        {
            var host = PlayFirstLevel(TestData.NewFolder());
            Run(host, DragHome(1), "button BtnHint");

            Assert.Equal(4, Root.HintCount);
            var hinted = Board.HintTiles.Where(tile => tile.Active).ToList();
            Assert.Equal(4, hinted.Count);
            Assert.All(hinted, tile => Assert.Equal(2, tile.Value));
            Assert.Equal(new[] { 3, 5, 7, 8 }, hinted.Select(tile => tile.Point.Row * 3 + tile.Point.Col).OrderBy(i => i));
        }

        [Fact]
        public void SkillsCostCoinsAndOneTooDearCannotBeUsedWhileTheCoinsStayOverARestart()
        {
            var folder = TestData.NewFolder();
            var host = PlayFirstLevel(folder);
            Assert.Equal(500, Root.Coin);
            Assert.True(Usable(host, "BtnSpawn"));

            // Undo takes the last move back and sends the piece back to the tray.
            Run(host, DragHome(1), "button BtnUndo", "wait 1");
            Assert.Equal(450, Root.Coin);
            Assert.Empty(Board.Moves);
            Assert.True(Piece(1).Display);
            var pieceView = (HexaBlockItemView)Piece(1).View;
            Assert.True((pieceView.transform.localPosition - pieceView.SpawnPos).magnitude < 1);
            Assert.False(Board.TileVMs[1, 0].Display);
            Run(host, DragHome(1));
            Assert.Single(Board.Moves);

            // Spawn lays the tray out again; the placed piece stays on the board.
            Run(host, "button BtnSpawn", "button BtnSpawn");
            Assert.Equal(50, Root.Coin);
            Assert.Single(Board.Moves);
            Assert.False(Piece(1).Display);
            Assert.True(Piece(2).Display);
            Assert.False(Usable(host, "BtnSpawn"));
            Assert.False(host.PressButton("BtnSpawn"));
            Assert.Equal(50, Root.Coin);

            host = TestData.Boot("HexaBlockPuzzle", folder);
            Assert.Equal(50, Root.Coin);
            Assert.True(Usable(host, "BtnUndo"));
            Assert.False(Usable(host, "BtnSpawn"));
        }

        [Fact]
        public void EndlessStartsAtOnceThenAfterARestartContinueShowsTheSavedMoves()
        {
            // A level game leaves no endless save behind.
            var folder = TestData.NewFolder();
            var host = PlayFirstLevel(folder);
            Run(host, DragHome(1));
            host = TestData.Boot("HexaBlockPuzzle", folder);
            Run(host, "wait 1", "button BtnEndlessPlay", "wait 1");
            Assert.Equal(GamePlayMode.Endless, Root.PlayMode);
            Assert.Equal(PopupEnum.None, Popup);
            Assert.Equal(5, Board.Items.Count(item => item.Active && item.Display));
            // Piece 2 is placed, then lifted back to the tray: only piece 1 stays saved.
            Run(host, DragHome(1), DragHome(2));
            Run(host, At("click", Cell(Board.Tiles, Piece(2).Descriptor.RootPoint)), "wait 1");

            host = TestData.Boot("HexaBlockPuzzle", folder);
            Run(host, "wait 1", "button BtnEndlessPlay", "wait 1");
            Assert.Equal(PopupEnum.ConfirmPlay, Popup);
            Run(host, "button BtnContinueYes", "wait 1");
            Assert.Equal(GameState.Play, Root.State);
            var move = Board.Moves.Single();
            Assert.Equal(0, move.ItemIndex);
            Assert.All(Board.Board.PlacePointsOfItem(move), p => Assert.Equal(1, Board.TileVMs[p.Col, p.Row].Value));
            Assert.False(Piece(1).Display);

            Run(host, "button BtnHome", "wait 1", "button BtnEndlessPlay", "wait 1", "button BtnContinueNo", "wait 1");
            Assert.Empty(Board.Moves);
            Assert.True(Piece(1).Display);

            // A level chosen afterwards is played in level mode again.
            Run(host, "button BtnHome", "wait 1", "button BtnCategory", "wait 1", "click 0 660", "wait 1", "click -225 -150", "wait 1");
            Assert.Equal(GamePlayMode.Level, Root.PlayMode);
        }

        [Fact]
        public void OneTrashTapTakesOnePriceAndOneMove()
        {
            var host = PlayFirstLevel(TestData.NewFolder());
            Run(host, DragHome(1), "button BtnTrash");
            // A tap between two cells of the piece, where both hex tiles take it.
            Run(host, At("click", (Cell(Board.Tiles, new Point(1, 0)) + Cell(Board.Tiles, new Point(2, 0))) / 2), "wait 1");

            Assert.Equal(400, Root.Coin);
            Assert.Equal(HexaSkillEnum.Trash, Board.Moves.Last().MoveType);
            Assert.Equal(2, Board.Moves.Count);
        }

        // The rules

        static HexaBlockPuzzleLevel FirstLevel()
        {
            HexaBlockItem.TotalCols = 3;
            Point.TotalCols = 3;
            Point.TotalRows = 3;
            return new HexaBlockPuzzleLevel
            {
                nUnit = 2,
                HexaItems = new List<HexaBlockItem> { new HexaBlockItem { PointsIn1D = new[] { 1, 2, 4 } }, new HexaBlockItem { PointsIn1D = new[] { 3, 5, 7, 8 } } }
            };
        }

        static HexaBlockPuzzleMove Place(int item, int index) => new HexaBlockPuzzleMove { ItemIndex = item, PlacePoint = index };

        [Fact]
        public void APieceFitsOnlyOnFreeCellsOfTheBoard()
        {
            var board = new HexaBlockPuzzleBoard(FirstLevel());
            var placed = new List<HexaBlockPuzzleMove> { Place(1, 3) };

            Assert.Equal(new[] { 1, 2, 4 }, board.DragValidPoints(placed, Place(0, 1)).Select(p => p.ToIndex()).OrderBy(i => i));
            Assert.Equal(new[] { 3, 4, 7 }, board.DragValidPoints(new List<HexaBlockPuzzleMove>(), Place(0, 3)).Select(p => p.ToIndex()).OrderBy(i => i));
            Assert.Null(board.DragValidPoints(placed, Place(0, 3)));  // over piece 2
            Assert.Null(board.DragValidPoints(placed, Place(0, 0)));  // on cell 0, not in the level's shape
            Assert.Null(board.DragValidPoints(placed, Place(0, 2)));  // past the last column
        }

        [Fact]
        public void TheBoardIsReplayedFromThePlacingMovesOnly()
        {
            var board = new HexaBlockPuzzleBoard(FirstLevel());
            board.BoardAtMoves(new[] { Place(1, 3), new HexaBlockPuzzleMove { MoveType = HexaSkillEnum.Trash, ItemIndex = 0, PlacePoint = 1 }, Place(0, 3) });

            // Piece 2 on its cells; the trash move and the piece laid over it leave no mark.
            Assert.Equal(new[] { -1, 0, 0, 2, 0, 2, -1, 2, 2 }, Enumerable.Range(0, 9).Select(i => board.Map[i % 3, i / 3]));

            board.BoardAtMoves(new[] { Place(1, 3), Place(0, 1) });
            Assert.Equal(new[] { -1, 1, 1, 2, 1, 2, -1, 2, 2 }, Enumerable.Range(0, 9).Select(i => board.Map[i % 3, i / 3]));
        }

        [Fact]
        public void APieceThatDoesNotFitIsNotPlaced()
        {
            var host = PlayFirstLevel(TestData.NewFolder());
            var view = GameHost.Find("HexaBlockPuzzleBoard").GetComponent<HexaBlockPuzzleBoardView>();
            Run(host, DragHome(1));

            // The drop the view makes, at a cell where piece 2 would cover piece 1.
            Board.DraggingItem = Piece(2);
            view.ExecuteHB_PlaceOn(new HexaPoint(0, 0));
            Board.DraggingItem = null;
            Assert.Single(Board.Moves);
            Assert.Equal(GameState.Play, Root.State);
        }
    }
}
