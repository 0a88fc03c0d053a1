/*
 * Runs the hexagon block puzzle board. GB_Init lays out the board and spawn-area tiles from the
 * level and spawns the pieces. HB_DragOn previews where a dragged piece would land, and HB_PlaceOn
 * records a valid drop as a move. The list of moves holds the board's state: UpdateBoard redraws
 * from it, HB_Spawn keeps pieces that a move holds out of the tray, and HB_Undo and GB_Clear take
 * moves back and send the pieces to the tray. Point.TotalCols and Point.TotalRows are static and
 * switch between the spawn map's size and the board map's size; GB_Init and HB_Spawn both set them
 * back to the board map's size before finishing.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using Newtonsoft.Json.Utilities;
using UniRx;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Serialization;

// --------------------------
// HexaBlockPuzzleBoardController - Begin Class Body
// --------------------------
namespace MatchThree
{
    public partial class HexaBlockPuzzleBoardController : HexaBlockPuzzleBoardControllerBase
    {
        public static Vector3 PlaceScorePosition;

        /// <summary>
        /// This method is invoked when the the controller is initialized.  This is where you should put all your
        /// GameObject instantiating, and Rx bindings.
        /// </summary>
        /// <param name="viewModel">This is the default instance of the workspace view model being initialized.</param>
        public override void InitializeHexaBlockPuzzleBoard(HexaBlockPuzzleBoardViewModel viewModel)
        {
            base.InitializeHexaBlockPuzzleBoard(viewModel);
            // Runs on every change of the dragged piece, including when a drag ends and the value
            // becomes null. Only the dragged piece is marked selecting, old shadow previews are
            // hidden, and the start of a drag restarts the hint timer.
            viewModel.DraggingItemProperty.Subscribe(current =>
                {
                    viewModel.Items.ToList().ForEach(item =>
                        {
                            item.IsSelecting = (current == item);
                        });


                    foreach (var tile in viewModel.ShadowTiles)
                    {
                        tile.Display = false;
                    }
                    if (current != null)
                    {
                        viewModel.ExecuteHB_WaitToHint();
                    }
                    // The drag shadow copies the dragged piece's spawn point and descriptor so it
                    // mirrors that piece, and it hides when nothing is being dragged.
                    if (viewModel.DragItemShadow != null)
                    {
                        viewModel.DragItemShadow.Display = current != null;
                        if (current != null)
                        {
                            viewModel.DragItemShadow.SpawnPoint = current.SpawnPoint;
                            viewModel.DragItemShadow.Descriptor = current.Descriptor;
                        }

                    }
                });
        }


        [Inject]
        public HexaBlockItemController HexaBlockItemController { get; set; }

        [Inject]
        public HexaBlockTileController HexaBlockTileController { get; set; }


        [Inject]
        public HexaBlockPuzzleService HexaBlockPuzzleService { get; set; }

        public override void GB_Init(GameBoardBaseViewModel viewModel)
        {
            base.GB_Init(viewModel);
            HexaPoint.Gap = Vector2.zero;
            var gameBoard = viewModel as HexaBlockPuzzleBoardViewModel;
            // A zero board size only logs an error and the setup goes on, so the point size below
            // comes out as zero.
            if (gameBoard.BoardSize == Vector2.zero)
            {
                Debug.LogError("Please set board size");
            }

            var levelDes = gameBoard.LevelDescriptor as HexaBlockPuzzleLevel;
            HexaBlockItem.TotalCols = levelDes.nCols;

            var map = levelDes.Map;

            gameBoard.Board = new HexaBlockPuzzleBoard(levelDes);
            gameBoard.TileVMs = new HexaBlockTileViewModel[map.GetLength(0), map.GetLength(1)];
            gameBoard.HintMap = new int[map.GetLength(0), map.GetLength(1)];

            // These static sizes are shared by every Point, and here they are set to the board
            // map's size for the tile layout and the point size.
            Point.TotalCols = map.GetLength(0);
            Point.TotalRows = map.GetLength(1);

            // Fits the grid into BoardSize. Each axis allows BoardSize divided by (cells + 0.5)
            // times HexaRate, and the smaller value is used for both axes so the grid fits both
            // ways and points stay square. For example, a 900×800 board with 8 columns and 9 rows
            // gives 900/(8.5·HexaRate) against 800/(9.5·HexaRate), and the second, smaller one
            // wins.
            var rateX = gameBoard.BoardSize.x * 1f / ((Point.TotalCols + 0.5f) * HexaPoint.HexaRate);
            var rateY = gameBoard.BoardSize.y * 1f / ((Point.TotalRows + 0.5f) * HexaPoint.HexaRate);
            var rate = (rateX < rateY) ? rateX : rateY;
            Point.PointSize = new Vector2(rate, rate);

            // Every pooled tile is turned off before the layout, so none from an earlier layout
            // stays active unless it is reused below.
            foreach (var tileVM in gameBoard.Tiles)
            {
                tileVM.Active = false;
                tileVM.Display = false;
            }

            foreach (var tileVM in gameBoard.BgTiles)
            {
                tileVM.Active = false;
                tileVM.Display = false;
            }

            foreach (var tileVM in gameBoard.BgTiles2)
            {
                tileVM.Active = false;
                tileVM.Display = false;
            }
            foreach (var tileVM in gameBoard.BgTiles3)
            {
                tileVM.Active = false;
                tileVM.Display = false;
            }


            for (int i = 0; i < map.GetLength(0); i++)
                for (int j = 0; j < map.GetLength(1); j++)
                {
                    // Each true cell of the map gets three background tiles with colors 3, 2 and
                    // 1, plus one playable tile that TileVMs keeps by cell for DoEat. False cells
                    // get nothing and stay null in TileVMs.
                    if (map[i, j])
                    {
                        var tileVM = gameBoard.GetABgTile();
                        tileVM.Point = new HexaPoint(i, j);
                        tileVM.Value = 0;
                        tileVM.Color = 3;
                        var tileVM2 = gameBoard.GetABgTile2();
                        tileVM2.Point = new HexaPoint(i, j);
                        tileVM2.Value = 0;
                        tileVM2.Color = 2;
                        var tileVM3 = gameBoard.GetABgTile3();
                        tileVM3.Point = new HexaPoint(i, j);
                        tileVM3.Value = 0;
                        tileVM3.Color = 1;

                        var tile = gameBoard.GetATile();
                        tile.Point = new HexaPoint(i, j);
                        tile.Value = 0;
                        gameBoard.TileVMs[i, j] = tile;
                    }
                }
            {
                var spawnMap = levelDes.SpawnMap2();
                // The spawn area is laid out on its own grid, so the static sizes follow the spawn
                // map's size until after HB_Spawn.
                Point.TotalCols = spawnMap.GetLength(0);
                Point.TotalRows = spawnMap.GetLength(1);
                foreach (var tileVM in gameBoard.SpawnBgTiles)
                {
                    tileVM.Active = false;
                    tileVM.Display = false;
                }
                for (int i = 0; i < spawnMap.GetLength(0); i++)
                    for (int j = 0; j < spawnMap.GetLength(1); j++)
                    {
                        // Only spawn-map values from 1 to 49 get a background tile, and 0 or
                        // values of 50 and up get none. A free pooled tile is reused, and a new
                        // one is created only when every pooled tile is active.
                        if (spawnMap[i, j] > 0 && spawnMap[i, j] < 50)
                        {
                            var tile = gameBoard.SpawnBgTiles.ToList().Find(x => !x.Active);
                            if (tile == null)
                            {
                                tile = HexaBlockTileController.CreateHexaBlockTile();
                                gameBoard.SpawnBgTiles.Add(tile);
                            }
                            tile.Active = true;
                            tile.Display = true;
                            tile.Point = new HexaPoint(i, j);
                            tile.Value = -1;
                            tile.Align = PointAlign.Center;
                        }
                    }
            }

            viewModel.Busy = false;
            // No placement carries over from an earlier game into the new layout, nor into the
            // save that HB_Spawn writes.
            gameBoard.Moves.Clear();
            // HB_Spawn switches the static sizes itself and restores the board map's size before
            // returning. The two lines after it make sure that size holds before the board and
            // hints are drawn.
            gameBoard.ExecuteHB_Spawn();
            Point.TotalCols = map.GetLength(0);
            Point.TotalRows = map.GetLength(1);
            gameBoard.UpdateBoard();
            gameBoard.UpdateHint();
        }

        public override void GB_Win(GameBoardBaseViewModel viewModel)
        {
            base.GB_Win(viewModel);
        }


        public override void GB_Clear(GameBoardBaseViewModel viewModel)
        {
            base.GB_Clear(viewModel);
            var gameBoard = viewModel as HexaBlockPuzzleBoardViewModel;
            // Respawning runs while Moves still lists the placed pieces, so HB_Spawn hides them.
            // The loop then shows each one again and sends it back to the tray.
            gameBoard.ExecuteHB_Spawn();
            if (gameBoard.Moves.Count > 0)
            {
                MyAudioControllerService.Instance.Play(SoundEnum.ItemMoveFail);
            }
            for (int i = 0; i < gameBoard.Moves.Count; i++)
            {

                var item = gameBoard.Items[gameBoard.Moves[i].ItemIndex];
                item.Display = true;
                // Each piece moves back starting from CenterOfVectors2 of the center positions of
                // the cells it held. The move's ItemIndex is used directly as the index into
                // Items.
                item.ExecuteHB_MoveBack(CenterOfVectors2(gameBoard.Board.PlacePointsOfItem(gameBoard.Moves[i]).Select(x => x.GetPosHexa(PointAlign.Center)).ToList()));
            }
           
            // Moves are cleared only after the loop, because the loop reads them. UpdateBoard then
            // draws a board with no placements.
            gameBoard.Moves.Clear();
            gameBoard.UpdateBoard();

        }



        public override void HB_DragOn(HexaBlockPuzzleBoardViewModel viewModel, Point placePoint)
        {
            base.HB_DragOn(viewModel, placePoint);
            // Old preview tiles are hidden first, so a pointer off the board (placePoint null) or
            // an invalid spot shows no preview.
            foreach (var tile in viewModel.ShadowTiles)
            {
                tile.Display = false;
            }
            if (viewModel.DraggingItem != null && placePoint != null)
            {
                // This move is built the same way HB_PlaceOn builds it. The piece's Color minus
                // one is its index in the level's HexaItems, because HB_Spawn gives piece i the
                // Color i + 1.
                var move = new HexaBlockPuzzleMove()
                {
                    ItemIndex = viewModel.DraggingItem.Color - 1,
                    PlacePoint = placePoint.ToIndex()
                };
                // DragValidPoints checks the move against the moves already made and returns null
                // when the piece can't go there. Otherwise one shadow tile in the piece's color is
                // placed on each returned cell.
                var points = viewModel.Board.DragValidPoints(viewModel.Moves.ToList(), move);
                if (points != null)
                {

                    foreach (var point in points)
                    {
                        var tile = viewModel.GetAShadowTiles();
                        tile.Point = point.CloneHexa();
                        tile.Value = viewModel.DraggingItem.Color;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the plain mean of the vectors, or Vector3.zero for a null or empty list. For
        /// (0,0,0), (2,0,0) and (4,3,0) the result is (2,1,0).
        /// </summary>
        public Vector3 CenterOfVectors(List<Vector3> vectors)
        {
            Vector3 sum = Vector3.zero;
            if (vectors == null || vectors.Count == 0)
                return sum;
            foreach (Vector3 vec in vectors)
            {
                sum += vec;
            }
            return sum / vectors.Count;
        }

        /// <summary>
        /// Averages the distinct x values and the distinct y values separately, so a repeated
        /// coordinate counts once, and z is always 0. For (0,0), (1,0), (0,1), (1,1) and (2,1), the
        /// distinct xs 0, 1, 2 average 1 and the distinct ys 0, 1 average 0.5, giving (1, 0.5),
        /// where the plain mean would be (0.8, 0.6).
        /// </summary>
        public Vector3 CenterOfVectors2(List<Vector3> vectors)
        {

            var xs = new List<float>();
            xs.AddRangeDistinct(vectors.Select(x => x.x).ToList());
            var ys = new List<float>();
            ys.AddRangeDistinct(vectors.Select(y => y.y).ToList());

            return new Vector2(xs.Sum() / (xs.Count), ys.Sum() / (ys.Count));
        }
        public override void HB_PlaceOn(HexaBlockPuzzleBoardViewModel viewModel, Point placePoint)
        {
            base.HB_PlaceOn(viewModel, placePoint);
            foreach (var tile in viewModel.ShadowTiles)
            {
                tile.Display = false;
            }
            if (viewModel.DraggingItem != null && placePoint != null )
            {
                var move = new HexaBlockPuzzleMove()
                {
                    ItemIndex = viewModel.DraggingItem.Color - 1,
                    PlacePoint = placePoint.ToIndex()
                };
                var points = viewModel.Board.DragValidPoints(viewModel.Moves.ToList(), move);
                // Only a drop that DragValidPoints accepts is recorded: the piece leaves the tray,
                // the move is appended, and the board is redrawn and saved.
                if (points != null)
                {
                    viewModel.DraggingItem.Display = false;
                    viewModel.Moves.Add(move);
                   
                    MyAudioControllerService.Instance.Play(SoundEnum.ItemMove);

                    viewModel.UpdateBoard();
                    HexaBlockPuzzleService.SaveGame(false);
                    // The game is won as soon as no cell of the board's map holds 0, and a winning
                    // GameEndEvent is published.
                    if (!viewModel.Board.Map.AnyIs(0))
                    {
                        Publish(new GameEndEvent()
                        {
                            Win = true
                        });
                    }
                }
                else
                {
                    // An invalid spot only plays the fail sound. A drop with no dragged piece or
                    // off the board does nothing at all.
                    MyAudioControllerService.Instance.Play(SoundEnum.ItemMoveFail);
                }
            }
        }


        /// <summary>
        /// Coroutine that plays the eat effect on every tile whose eatMap value is above 0, giving
        /// that tile the value. It then shows "+count" at the world origin and waits for the effect
        /// to finish.
        /// </summary>
        public IEnumerator DoEat(HexaBlockPuzzleBoardViewModel viewModel, int[,] eatMap)
        {
            var items = new List<HexaBlockTileViewModel>();
            for (int i = 0; i < eatMap.GetLength(0); i++)
                for (int j = 0; j < eatMap.GetLength(1); j++)
                {
                    if (eatMap[i, j] > 0)
                    {
                        items.Add(viewModel.TileVMs[i, j]);
                        viewModel.TileVMs[i, j].Active = true;
                        viewModel.TileVMs[i, j].Display = true;
                        viewModel.TileVMs[i, j].Value = eatMap[i, j];
                        viewModel.TileVMs[i, j].ExecuteHB_Eat();

                    }
                }
            AdvancedPoolManager.Instance.SpawnText("FxScore", "+" + items.Count, Vector3.zero);
            // Polls every 0.1 s until each eaten tile has Display false, then plays the burst
            // sound. If no cell is positive, the list is empty and it goes on at once after
            // showing +0.
            while (items.Any(x => x.Display))
                yield return new WaitForSeconds(0.1f);
            MyAudioControllerService.Instance.Play(SoundEnum.ItemBurst);
            yield return null;
        }

        /// <summary>
        /// Subscription of the running hint timer, kept so HB_WaitToHint can stop it before it
        /// starts a new one.
        /// </summary>
        private IDisposable _waitForHintDispose;

        public override void HB_Spawn(HexaBlockPuzzleBoardViewModel viewModel)
        {
            base.HB_Spawn(viewModel);

            var levelDes = viewModel.LevelDescriptor as HexaBlockPuzzleLevel;

            var map = levelDes.Map;
            var spawnMap = levelDes.SpawnMap2();
            // Pieces sit in the spawn area, so the static sizes follow the spawn map here and go
            // back to the board map's size at the end.
            Point.TotalCols = spawnMap.GetLength(0);
            Point.TotalRows = spawnMap.GetLength(1);
            // Every piece is reset before the level's set is spawned again.
            for (int i = 0; i < viewModel.Items.Count; i++)
            {
                viewModel.Items[i].Active = false;
                viewModel.Items[i].Display = false;
                viewModel.Items[i].Descriptor = null;
            }
            // Spawn points are indexed by piece, so the level needs at least one spawn point for
            // each entry in HexaItems.
            var spawnPoints = levelDes.SpawnPoints();

            for (int i = 0; i < levelDes.HexaItems.Count; i++)
            {
                var item = viewModel.GetAnItem();
                item.Active = true;
                item.Display = true;
                // Level piece i gets Color i + 1, and moves and the hint map use that value to
                // identify the piece.
                item.Color = i + 1;
                item.SpawnPoint = spawnPoints[i];
                item.Descriptor = levelDes.HexaItems[i];
                // A piece that a move holds on the board stays out of the tray.
                item.Display = !viewModel.Moves.Any(x => x.MoveType == HexaSkillEnum.None && x.ItemIndex == i);
            }

            // The respawned tray is saved straight away.
            HexaBlockPuzzleService.SaveGame(false);


            Point.TotalCols = map.GetLength(0);
            Point.TotalRows = map.GetLength(1);
        }

        public override void HB_Undo(HexaBlockPuzzleBoardViewModel viewModel)
        {
            base.HB_Undo(viewModel);
            // Takes back the last move and rebuilds the board from the rest, as HB_PlaceOn does
            // after adding one. A piece taken off the board goes back to the tray, as GB_Clear
            // sends it.
            if (viewModel.Moves.Count > 0)
            {
                // A move whose type is not None is only removed. Only a placement has a piece to
                // send back, found as the active piece whose Color equals the move's ItemIndex
                // plus one.
                var move = viewModel.Moves[viewModel.Moves.Count - 1];
                viewModel.Moves.RemoveAt(viewModel.Moves.Count - 1);
                if (move.MoveType == HexaSkillEnum.None)
                {
                    var item = viewModel.Items.ToList().Find(x => x.Active && x.Color == move.ItemIndex + 1);
                    item.Display = true;
                    item.ExecuteHB_MoveBack(CenterOfVectors2(viewModel.Board.PlacePointsOfItem(move).Select(x => x.GetPosHexa(PointAlign.Center)).ToList()));
                }
                viewModel.UpdateBoard();
                HexaBlockPuzzleService.SaveGame(false);
            }
        }

        public override void HB_WaitToHint(HexaBlockPuzzleBoardViewModel viewModel)
        {
            base.HB_WaitToHint(viewModel);

            // Any earlier timer is disposed and every hint mark is cleared, so only one timer runs
            // and starting a drag removes a hint that is showing.
            if (_waitForHintDispose != null)
                _waitForHintDispose.Dispose();
            foreach (var item in viewModel.Items)
            {
                item.IsHinting = false;
            }
            // Every 5 seconds, skipping ticks while a piece is dragged, it calls IsGameOver and
            // then hints the piece at MovableItem; a negative value hints nothing. The
            // subscription is also added to the scene's disposables so it ends with the scene.
            _waitForHintDispose = Observable.Interval(TimeSpan.FromMilliseconds(5000)).Where(x => viewModel.DraggingItem == null)
                .Subscribe(l =>
                    {
                        viewModel.IsGameOver();
                        if (viewModel.MovableItem >= 0)
                            viewModel.Items[viewModel.MovableItem].IsHinting = true;

                    }).AddTo(MainMenuService.SceneDisposables);
        }

        public override void GB_DoHint(GameBoardBaseViewModel viewModel)
        {
            base.GB_DoHint(viewModel);
            var gameBoard = viewModel as HexaBlockPuzzleBoardViewModel;
            var levelDes = gameBoard.LevelDescriptor as HexaBlockPuzzleLevel;
            // UpdateBoard runs first so the checks below read the board as the current moves leave
            // it.
            gameBoard.UpdateBoard();
            // Walks the level's pieces in order and marks the first one that is neither already on
            // its own points (board map value i + 1 on all of them) nor already hinted. Its points
            // get i + 1 in HintMap and the loop stops, so each call reveals at most one more
            // piece. For example, with piece 0 in place and piece 1 unhinted, piece 1's points get
            // 2.
            for (int i = 0; i < levelDes.HexaItems.Count; i += 1)
            {
                var item = levelDes.HexaItems[i];
                var points = item.Points;
                if (points.All(x => gameBoard.Board.Map.GetAtPoint(x) == (i + 1)))
                    continue;


                if (points.All(x => gameBoard.HintMap.GetAtPoint(x) == (i + 1)))
                    continue;
                foreach (var p in points)
                {
                    gameBoard.HintMap.SetAtPoint(p, i + 1);
                }
                break;
            }
            gameBoard.UpdateHint();
        }

    }
}

// --------------------------
// HexaBlockPuzzleBoardController - End Class Body
// --------------------------
