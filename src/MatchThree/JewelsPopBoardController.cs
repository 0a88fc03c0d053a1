/*
 * Drives a board where the player taps a group of jewels twice to burst it. The board state is
 * never stored: each step rebuilds it from the Moves list with GetBoardAtMoves, and OpenSpill on
 * that board gives the group at a point. A first click selects a group through CurrentItem. A
 * second click inside that group records a move, plays EatJewels and then publishes
 * JP_UpdateBoard, whose Arrange coroutine slides jewels into place before checking for a win or a
 * stuck board. HintStep is -1 in normal play; from zero up it walks the level's insert groups
 * backwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using uFrame.IOC;
using System.Linq;
using uFrame.MVVM.Services;


namespace MatchThree
{
    public class JewelsPopBoardController : JewelsPopBoardControllerBase
    {
        /// <summary>
        /// Holds the subscription to the latest Arrange run. JP_UpdateBoard clears it first, so an
        /// earlier run still animating no longer ends with the Busy reset, hint step and
        /// end-of-game checks.
        /// </summary>
        private CompositeDisposable _boardDisposable = new CompositeDisposable();

        [Inject]
        public JewelsPopItemController JewelsPopItemController {get;set;}
        
        /// <summary>
        /// Supplies the root whose MoveCount, Score and Coin this controller keeps up to date.
        /// </summary>
        [Inject]
        public JewelsPopService JewelsPopService {get;set;}

        public override void InitializeJewelsPopBoard(JewelsPopBoardViewModel viewModel)
        {
            base.InitializeJewelsPopBoard(viewModel);

            // Mirrors the number of moves into the root on every change to Moves, including
            // removals by undo.
            viewModel.Moves.Subscribe(_ => { this.JewelsPopService.JewelsPopRoot.MoveCount = viewModel.Moves.Count;});

            // In hint mode each new step gives the group to burst next the Hint state. A step
            // below zero, such as the -1 set by GB_Init, marks nothing.
            viewModel.HintStepProperty.Subscribe(step =>
            {
                var descriptor = viewModel.LevelDescriptor as JewelsPopLevel;
                if (step >= 0 && descriptor != null)
                {
                    // Hint boards are indexed so that InsertGroups.Count is the full board and
                    // each lower index has one group fewer. With 5 groups, step 0 compares board 4
                    // with board 5 and step 1 compares board 3 with board 4.
                    var hintGroupBoard = descriptor.GetBoardAtHint( descriptor.InsertGroups.Count - step - 1);
                    var nextBoard = descriptor.GetBoardAtHint(descriptor.InsertGroups.Count - step);
                    foreach (var nextItem in nextBoard.Items)
                    {
                        // The first item found in the later board but not the earlier one decides
                        // the group. Its group on the current board is marked, and the loop stops
                        // after that one item.
                        if (hintGroupBoard.Items.Count(x => x.Id == nextItem.Id) == 0)
                        {
                            // store coordinates of next item now falling (is present in nextBoard, not in hintGroupBoard)
                            var boardAtMoves = descriptor.GetBoardAtMoves(viewModel.Moves.ToList());
                            // Uses the board after the moves made so far, so the marked points are
                            // where the group sits now rather than where it was inserted.
                            var orderedSpillList = JewelsPopHelper.OilSpill(boardAtMoves,nextItem.Point);
                            foreach (var orderedPoint in orderedSpillList)
                            {
                                // Only active view models count, since burst ones keep their last
                                // Point.
                                foreach (var itemViewModel in viewModel.Items.Where (x => x.Active && x.Point == orderedPoint))
                                {
                                    itemViewModel.State = ItemState.Hint;
                                }
                            }
                            break;
                        }
                    }
                }
            });

            // Each change of selection first clears every selecting flag on tiles and active
            // items, then lights up the whole group of the new current item. A null current leaves
            // all flags cleared.
            viewModel.CurrentItemProperty.Subscribe(current =>
            {
                foreach (var tile in viewModel.Tiles)
                {
                    tile.IsSelecting = false;
                }
                foreach (var itemViewModel in viewModel.ActiveItems)
                {
                    itemViewModel.IsSelecting = false;
                }
                if (current != null)
                {
                    var descriptor = viewModel.LevelDescriptor as JewelsPopLevel;
                    var boardAtMoves = descriptor.GetBoardAtMoves(viewModel.Moves.ToList());

                    // Update spill rising animation
                    var orderedSpillList = JewelsPopHelper.OilSpill(boardAtMoves, current.Point);
                    if (orderedSpillList.Count > 0)
                    {
                        foreach (var spillPoint in orderedSpillList)
                        {
                            var itemViewModel = viewModel.ActiveItems.ToList().Find(x => x.Active && x.Point == spillPoint);
                            itemViewModel.IsSelecting = true;
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Resets the board to the position given by the saved Moves: it clears hint mode and the
        /// selection, sizes the grid, switches every tile and item view model off, then switches on
        /// one per cell and one per jewel.
        /// </summary>
        public override void GB_Init(GameBoardBaseViewModel viewModel)
        {
            base.GB_Init(viewModel);
            var jViewModel = viewModel as JewelsPopBoardViewModel;

            jViewModel.CurrentItem = null;
            jViewModel.HintStep = -1;

            var descriptor = jViewModel.LevelDescriptor as JewelsPopLevel;

            // These are set on the Point type itself, so every Point shares them.
            Point.TotalCols = descriptor.nCols;
            Point.TotalRows = descriptor.nRows;
            var cellWidth = jViewModel.BoardSize.x*(1f/Point.TotalCols);
            var cellHeight = jViewModel.BoardSize.y * (1f / Point.TotalRows);
            // Cells are square and use the smaller fraction. An 800 by 600 board with 10 columns
            // and 10 rows gives 80 and 60, so each point is 60 by 60.
            var pointSize = cellWidth < cellHeight ? cellWidth : cellHeight ;
            Point.PointSize = new Vector2(pointSize, pointSize);

            // The full board, at the index after every insert group, is only checked for having
            // items. An empty one logs an error, pauses the editor with Debug.Break and leaves the
            // view models untouched.
            var board = descriptor.GetBoardAtHint(descriptor.InsertGroups.Count);

            if (!board.Items.Any())
            {
                Debug.LogError("Error LevelDescriptor null or invalid");
                Debug.Break();
                return;
            }
            // Clean items
            foreach (var itemVm in jViewModel.Items)
            {
                itemVm.Display = false;
                itemVm.Active = false;
                itemVm.Point = null;
                itemVm.Id = -1;
                itemVm.State = ItemState.Idle;
            }
            // Clean tiles
            foreach (var tileVm in jViewModel.Tiles)
            {
                tileVm.Active = false;
                tileVm.Point = null;
            }
            // Update tiles 
            var tileIndex = 0;
            // Tiles are filled column by column, so the tile index is col * nRows + row. The Tiles
            // list must hold at least nCols * nRows entries.
            for (var col = 0; col < board.nCols; col++)
            {
                for (var row = 0; row < board.nRows; row++)
                {
                    jViewModel.Tiles[tileIndex].Active = true;
                    jViewModel.Tiles[tileIndex].Point = new Point(col, row);
                    tileIndex++;
                }
            }
            // Own viewmodel to board
            var jBoard = descriptor.GetBoardAtMoves(jViewModel.Moves.ToList());
            // Items come from the board after the saved moves, so a resumed game shows only the
            // jewels still left. Item view model i takes the board's item i, so the Items pool
            // must be at least that long.
            for (var iIndex = 0; iIndex < jBoard.Items.Count; iIndex++)
            {
                var itemViewModel = jViewModel.Items[iIndex];
                itemViewModel.Display = true;
                itemViewModel.Active = true;
                itemViewModel.Id = jBoard.Items[iIndex].Id;
                itemViewModel.Point = jBoard.Items[iIndex].Point.Clone();
                itemViewModel.Color = jBoard.Items[iIndex].Color;
            }
        }

        /// <summary>
        /// Normal play (HintStep -1) works as follows. A click on a group of two or more selects
        /// it. A second click inside the selected group bursts it. A click on another valid group
        /// moves the selection, and anything else clears it. In hint mode only items marked Hint
        /// react.
        /// </summary>
        public override void JP_ClickOn(JewelsPopBoardViewModel viewModel, Point point)
        {
            base.JP_ClickOn(viewModel, point);
            var descriptor = viewModel.LevelDescriptor as JewelsPopLevel; 
            var boardAtMoves = descriptor.GetBoardAtMoves(viewModel.Moves.ToList());
            var itemAtPoint = viewModel.ActiveItems.Find(x => x.Point == point);
            if (viewModel.HintStep == -1) // normal game
            {
                var orderedSpillList = JewelsPopHelper.OilSpill(boardAtMoves, point);
                if (itemAtPoint != null && orderedSpillList.Count >= 2)
                {
                    if (viewModel.CurrentItem == null)
                    {
                        // select new current item
                        viewModel.CurrentItem = viewModel.ActiveItems.Find(x => x.Point == point);
                    }
                    else
                    {
                        // Burst jewels adjacents
                        var currentOilSpillList = JewelsPopHelper.OilSpill(boardAtMoves, viewModel.CurrentItem.Point);
                        // A burst happens only when the clicked point lies in the current item's
                        // group on the present board, which includes clicking the same item again.
                        var sameColorJewel = currentOilSpillList.Any(spillPoint => spillPoint == point);
                        if (sameColorJewel)
                        {
                            // Score is added before CurrentItem is cleared below, because clearing
                            // it makes the CurrentItemProperty subscription reset every
                            // IsSelecting flag.
                            this.JewelsPopService.JewelsPopRoot.Score += viewModel.CountItemSelected();
                            this.JewelsPopService.JewelsPopRoot.Coin += viewModel.CountItemSelected();
                            // The move must be recorded before EatJewels runs, because that
                            // coroutine finds the burst jewels by comparing view models with the
                            // board after the moves.
                            viewModel.Moves.Add(new JewelsPopMove { Point = point.Clone(), Skill = -1 });
                            viewModel.CurrentItem = null; // accept change at EatJewels coroutine
                            // The board update is published only when the burst animation
                            // completes. The subscription is tied to the scene's disposables.
                            Observable.FromCoroutine(() => EatJewels(viewModel))
                                .Subscribe(_ => viewModel.JP_UpdateBoard.Publish())
                                .AddTo(MainMenuService.SceneDisposables);
                            MatchThree.JewelsPopService.Instance.SaveGame(false);
                        }
                        else
                        {
                            // select new current Item
                            viewModel.CurrentItem = viewModel.ActiveItems.Find(x => x.Point == point);
                        }
                    }
                }
                else
                {
                    viewModel.CurrentItem = null;
                }
            }
            else if(itemAtPoint != null && itemAtPoint.State == ItemState.Hint)
            {
                // In hint mode a second click on a Hint item bursts without checking that both
                // clicks hit the same group. It adds no score or coin and saves nothing.
                if (viewModel.CurrentItem == null)
                {
                    // select new current item
                    viewModel.CurrentItem = itemAtPoint;
                }
                else
                {
                    viewModel.Moves.Add(new JewelsPopMove { Point = point.Clone(), Skill = -1 });
                    viewModel.CurrentItem = null; // accept change at EatJewels coroutine
                    Observable.FromCoroutine(() => EatJewels(viewModel))
                        .Subscribe(_ => viewModel.JP_UpdateBoard.Publish())
                        .AddTo(MainMenuService.SceneDisposables);
                }
            }
            else
            {
                viewModel.CurrentItem = null;
            }
        }

        /// <summary>
        /// Bursts, one after another, the jewels that the last move removed, keeping Busy set
        /// during the animation.
        /// </summary>
        IEnumerator EatJewels(JewelsPopBoardViewModel viewModel)
        {
            viewModel.Busy = true;
            //show boom
            var descriptor = viewModel.LevelDescriptor as JewelsPopLevel;
            var board = descriptor.GetBoardAtMoves(viewModel.Moves.ToList());
            var boardItemIds = board.Items.Select(x => x.Id).ToList();
            // Burst items are the active view models whose Id is no longer on the board after the
            // moves.
            var listBurstItems = viewModel.Items.ToList().FindAll(x => x.Active  && !boardItemIds.Contains(x.Id)).ToList();
            
            for (var i = 0; i < listBurstItems.Count; i++)
            {
                listBurstItems[i].Active = false;
                // The argument grows with the square of the position: for three items it is 0, 2
                // and 8, with 0.1 seconds between starts.
                listBurstItems[i].ExecuteJP_ItemBurst(i*i*2);
                yield return new WaitForSeconds(0.1f);
            }

            // The floating score text shows the burst count squared times two, 18 for three
            // jewels, at the first burst jewel's position.
            AdvancedPoolManager.Instance.SpawnText("HUDScore", string.Empty + listBurstItems.Count * listBurstItems.Count * 2,
                listBurstItems[0].Point.GetPos());
            
            viewModel.Busy = false;
            yield return null;
            
        }

        public override void GB_Clear(GameBoardBaseViewModel viewModel)
        {
            base.GB_Clear(viewModel);
            // Clearing publishes GB_Init again, so the board is rebuilt from the current Moves
            // list.
            viewModel.GB_Init.Publish();
        }

        public override void GB_DoHint(GameBoardBaseViewModel viewModel)
        {
            base.GB_DoHint(viewModel);
            var jViewModel = viewModel as JewelsPopBoardViewModel;
            // The hint step counts the groups burst since the full board, as each move in hint
            // mode raises it by one, so hinting starts from the number of moves made.
            jViewModel.HintStep = jViewModel.Moves.Count;
        }

        public override void JP_DoUndo(JewelsPopBoardViewModel viewModel)
        {
            base.JP_DoUndo(viewModel);
            // The board is rebuilt from the moves, so dropping the last move brings its jewels
            // back when the board updates. The score the burst added, its group's size on the
            // board before it, is taken back.
            if (viewModel.Moves.Count > 0)
            {
                viewModel.CurrentItem = null;
                var undonePoint = viewModel.Moves[viewModel.Moves.Count - 1].Point;
                viewModel.Moves.RemoveAt(viewModel.Moves.Count - 1);
                var boardAtMoves = (viewModel.LevelDescriptor as JewelsPopLevel).GetBoardAtMoves(viewModel.Moves.ToList());
                this.JewelsPopService.JewelsPopRoot.Score -= JewelsPopHelper.OilSpill(boardAtMoves, undonePoint).Count;
                viewModel.JP_UpdateBoard.Publish();
                MatchThree.JewelsPopService.Instance.SaveGame(false);
            }
        }

        /// <summary>
        /// Brings the view models in line with the board after the moves. Jewels missing from the
        /// board are hidden and deactivated, and any that return after an undo are shown again.
        /// Arrange then moves the rest to their new cells.
        /// </summary>
        public override void JP_UpdateBoard(JewelsPopBoardViewModel viewModel)
        {
            base.JP_UpdateBoard(viewModel);
            _boardDisposable.Clear();
            viewModel.Busy = true;
            var descriptor = viewModel.LevelDescriptor as JewelsPopLevel;
            var board = descriptor.GetBoardAtMoves(viewModel.Moves.ToList());
            // Update active jewel
            foreach (var itemVm in viewModel.Items)
            {
                // Only view models whose visibility changes are touched; Active is left as it is
                // for the others.
                var display = board.Items.Find(x => x.Id == itemVm.Id) != null;
                if (itemVm.Display != display)
                {
                    itemVm.Active = display;
                    itemVm.Display = display;
                }
            }
            // Captured after the visibility pass, so Arrange only places jewels still on the
            // board.
            var listItemVm = viewModel.ActiveItems;
            // when finish arrange animation, enable back player input
            Observable.FromCoroutine(() => Arrange(viewModel, listItemVm, board.Items))
                .Subscribe(_ =>
                {
                    viewModel.Busy = false;
                    if (viewModel.HintStep >= 0)
                    {
                        // In hint mode each completed update advances the step, which makes the
                        // HintStepProperty subscription mark the next group.
                        viewModel.HintStep++;
                    }
                    // An empty board is a win; otherwise the game ends as a loss when HaveMove
                    // returns false.
                    if (board.Items.Count == 0)
                    {
                        var endE = new GameEndEvent { Win = true };
                        Publish(endE);
                        Debug.Log("GameEndEvent : Win");
                    }
                    else
                    {
                        if (!JewelsPopHelper.HaveMove(board))
                        {
                            var endE = new GameEndEvent { Win = false };
                            Publish(endE);
                            Debug.Log("GameEndEvent : No move possible");
                        }
                    }
                })
                .AddTo(_boardDisposable);
         
        }

        /// <summary>
        /// Moves jewels in two phases. First each keeps its column and takes its new row. Then,
        /// only if some jewel must change column, all of them take their full new points.
        /// </summary>
        IEnumerator Arrange(JewelsPopBoardViewModel viewModel, List<JewelsPopItemViewModel> itemsVm, List<JewelsPopItem> items)
        {
            var arrangeColumn = false;
            foreach (var jewelsPopItem in items)
            {
                var item = itemsVm.Find(x =>  x.Id == jewelsPopItem.Id);
                item.Point = new Point( item.Point.Col, jewelsPopItem.Point.Row );
                // Compares the column kept in the first phase with the target column.
                if (item.Point.Col != jewelsPopItem.Point.Col)
                {
                    arrangeColumn = true;
                }
            }
            // Wait for change by vertically ...
            var count = 0;
            // Polls every 0.02 seconds until two polls, not necessarily in a row, find no item
            // tweening.
            while (count < 2)
            {
                if (!viewModel.HaveItemTweening())
                {
                    count++;
                }
                yield return new WaitForSeconds(0.02f);
            }

            if (arrangeColumn)
            {
                // Update items by coordinates
                foreach (var jewelsPopItem in items)
                {
                    itemsVm.Find(x => x.Id == jewelsPopItem.Id).Point = jewelsPopItem.Point.Clone();
                }
                // Wait for change by horitonzally ...
                while (viewModel.HaveItemTweening())
                {
                    // Waits at 0.05 second polls until the column moves have finished.
                    yield return new WaitForSeconds(0.05f);
                }
            }
        }
    }
}
