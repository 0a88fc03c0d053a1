/*
 * Drives the block puzzle board: sizing its cells, previewing and placing dragged pieces, clearing
 * marked cells for score, dealing three new pieces and bursting the board on clear. A placement
 * runs through BP_PlaceOn, which writes the piece's filled cells into tiles, then publishes BP_Eat
 * to burst what the board's eat map marks and, once no tray piece is active, BP_Spawn to deal
 * again. Scores go to both TotalScore and Score on the root held by the injected service, and the
 * game is saved after each placement attempt and each clear while playing.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using System;

namespace MatchThree
{
    public class BlockPuzzleBoardController : BlockPuzzleBoardControllerBase
    {

        /// <summary>
        /// Table that ProportionValue.ChooseByRandom draws from in BP_Spawn; the drawn int is then
        /// matched against a standard shape's Points.Length.
        /// </summary>
        private ProportionValue<int>[] _randomProportionValues = new[]
        {
            ProportionValue.Create(10, 1),
            ProportionValue.Create(15, 2),
            ProportionValue.Create(30, 3),
            ProportionValue.Create(30, 4),
        };

        /// <summary>
        /// Gets or sets the <see cref="BlockPuzzleItemController"/>
        /// </summary>
        [Inject]
        public BlockPuzzleItemController BlockPuzzleItemController { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="BlockPuzzleService"/>
        /// </summary>
        [Inject]
        public BlockPuzzleService BlockPuzzleService { get; set; }

        public override void InitializeBlockPuzzleBoard(BlockPuzzleBoardViewModel viewModel)
        {
            base.InitializeBlockPuzzleBoard(viewModel);
            // Whenever the dragged item changes, only that item is flagged as selecting and the
            // shadow takes its color and shape; a null drag item hides the shadow, while showing
            // it is left to BP_DragOn.
            viewModel.DragItemProperty.Subscribe(current =>
            {
                viewModel.Items.ToList().ForEach(item =>
                {
                    item.IsSelecting = current == item;
                });
                if (viewModel.DragItemShadow != null)
                {
                    if (current != null)
                    {
                        viewModel.DragItemShadow.Color = current.Color;
                        viewModel.DragItemShadow.Descriptor = current.Descriptor;
                    }
                    else
                    {
                        viewModel.DragItemShadow.Active = false;
                    }
                }
            });
        }

        public override void GB_Init(GameBoardBaseViewModel viewModel)
        {
            base.GB_Init(viewModel);
            var vm = viewModel as BlockPuzzleBoardViewModel;
            var levelDescriptor = vm.LevelDescriptor as BlockPuzzleLevel;
            // Cell counts come from the static 10x10 PlayBoardSize and are stored as statics on
            // Point, so they stay in effect until set again.
            Point.TotalCols = BlockPuzzleLevel.PlayBoardSize.Col;
            Point.TotalRows = BlockPuzzleLevel.PlayBoardSize.Row;
            float xSize = vm.BoardSize.x * 1f / Point.TotalCols;
            float ySize = vm.BoardSize.y * 1f / Point.TotalRows;
            // The smaller per-cell size keeps cells square and inside the board: an 800x600 board
            // gives 80 and 60, so each cell is 60x60.
            float size = xSize > ySize ? ySize : xSize;
            Vector2 square = new Vector2(size, size);
            Point.PointSize = square;

            // A level with no spawn items logs, pauses the editor through Debug.Break and returns
            // before any tile is hidden; the Point sizes above are already set by then.
            if (!levelDescriptor.SpawnItems.Any())
            {
                Debug.LogError("Error LevelDescriptor null or invalid");
                Debug.Break();
                return;
            }

            // Every tile starts hidden and inactive; GameRoot_Start loads the saved board only
            // after this runs.
            foreach (BlockPuzzleTileViewModel tile in vm.Tiles)
            {
                tile.Display = false;
                tile.Active = false;
            }
            {
                bool[,] map = new bool[levelDescriptor.nCols, levelDescriptor.nRows];
                map.Populate(true);
            }
        }

        public override void GB_Win(GameBoardBaseViewModel viewModel)
        {
            base.GB_Win(viewModel);
        }

        public override void GB_Clear(GameBoardBaseViewModel viewModel)
        {
            base.GB_Clear(viewModel);
            var vm = viewModel as BlockPuzzleBoardViewModel;
            List<List<BlockPuzzleTileViewModel>> orderTileLists = vm.GetOrderListOfTiles(vm.GetCurrentMap());
            // Bursts the groups from GetOrderListOfTiles one per 120 ms tick, so with 5 groups the
            // last bursts at about 600 ms; empty groups play no sound. The subscription is added
            // to the scene's disposables, so it stops when those are disposed.
            Observable.Interval(TimeSpan.FromMilliseconds(120)).Take(orderTileLists.Count).Subscribe(l =>
            {
                if (orderTileLists[(int)l].Count > 0)
                {
                    MyAudioControllerService.Instance.Play(SoundEnum.ItemBurst);
                    foreach (BlockPuzzleTileViewModel tile in orderTileLists[(int)l])
                    {
                        tile.ExecuteBP_Burst(0);
                    }
                }
            }).AddTo(MainMenuService.SceneDisposables);
            // This loop runs at once, not after the timed bursts, so active pieces lose their slot
            // while the board is still bursting.
            foreach (BlockPuzzleItemViewModel item in vm.Items.Where(x => x.Active).ToList())
            {
                item.SpawnSlot = -1;
            }
        }

        public override void GB_DoHint(GameBoardBaseViewModel viewModel)
        {
            base.GB_DoHint(viewModel);
            var vm = viewModel as BlockPuzzleBoardViewModel;
            // A hint is spent as a reroll: BP_Spawn deals three fresh pieces, and the root
            // controller's BP_Spawn subscriber then checks for game over.
            vm.BP_Spawn.Publish();
        }

        public override void BP_DragOn(BlockPuzzleBoardViewModel viewModel, Point placePoint)
        {
            base.BP_DragOn(viewModel, placePoint);

            // Both a dragged item and a board point are needed; if either is null, nothing
            // changes.
            if (viewModel.DragItem != null && placePoint != null)
            {
                var map = viewModel.GetCurrentMap();
                // The shadow is shown only where the piece's map fits without conflict, but its
                // point follows the pointer either way.
                if (map.ConflictWith(viewModel.DragItem.Descriptor.Map, placePoint))
                {
                    viewModel.DragItemShadow.Active = false;
                }
                else
                {
                    viewModel.DragItemShadow.Active = true;
                }
                viewModel.DragItemShadow.Point = placePoint;
            }
        }

        public override void BP_PlaceOn(BlockPuzzleBoardViewModel viewModel, Point placePoint)
        {
            base.BP_PlaceOn(viewModel, placePoint);

            if (viewModel.DragItem != null && placePoint != null)
            {
                var map = viewModel.GetCurrentMap();
                if (!map.ConflictWith(viewModel.DragItem.Descriptor.Map, placePoint))
                {
                    var itemMap = viewModel.DragItem.Descriptor.Map;
                    // Placing scores one point per true cell of the piece: a shape with 4 true
                    // cells in a 2x3 map adds 4 to both TotalScore and Score.
                    var itemScore = itemMap.CountValue(true);
                    BlockPuzzleService.BlockPuzzleRoot.TotalScore += itemScore;
                    BlockPuzzleService.BlockPuzzleRoot.Score += itemScore;
                    viewModel.DragItem.ExecuteBP_ItemPlaceScore(itemScore);
                    for (int i = 0; i < itemMap.GetLength(0); i++)
                    {
                        for (int j = 0; j < itemMap.GetLength(1); j++)
                        {
                            if (itemMap[i, j])
                            {
                                // Each true cell takes a tile from GetAnActiveTile and gets a
                                // board point offset by placePoint, with the first index as the
                                // column, so cell (1,2) placed at (3,4) lands on (4,6); the tile's
                                // Value holds the piece's color.
                                var tile = viewModel.GetAnActiveTile();
                                tile.Descriptor = new BlockPuzzleTile()
                                {
                                    Point = new Point(i + placePoint.Col, j + placePoint.Row),
                                    SlotType = BlockPuzzleSlotType.Normal,
                                    Value = viewModel.DragItem.Color
                                };
                            }
                        }
                    }

                    // The piece is deactivated before the Any check, so it no longer counts as
                    // active; BP_Eat is published first, so cells are cleared before a new set is
                    // dealt.
                    viewModel.DragItem.Active = false;
                    viewModel.BP_Eat.Publish();
                    if (!viewModel.Items.Any(x => x.Active))
                    {
                        viewModel.BP_Spawn.Publish();
                    }

                    MyAudioControllerService.Instance.Play(SoundEnum.ItemMove);
                }
                else
                {
                    MyAudioControllerService.Instance.Play(SoundEnum.ItemMoveFail);
                }
                // The save also runs after a failed placement, as long as the game is playing.
                if (viewModel.IsPlaying)
                {
                    BlockPuzzleService.SaveGame(false);
                }
            }
        }

        public override void BP_Spawn(BlockPuzzleBoardViewModel viewModel)
        {
            base.BP_Spawn(viewModel);
            // Every item is reset first, so any item past index 2 stays hidden and inactive.
            foreach (var item in viewModel.Items)
            {
                item.Active = false;
                item.Display = false;
                item.SpawnSlot = -1;
            }
            {
                // Colors are the first three entries of the list 0 to 7 after Shuffle; if Shuffle
                // only reorders the list, the three pieces get different colors.
                var list = new List<int>() { 0, 1, 2, 3, 4, 5, 6, 7 };
                list.Shuffle();

                for (int i = 0; i < 3; i++)
                {
                    // Each piece draws its own size and shape.
                    int numberOfTiles = ProportionValue.ChooseByRandom(_randomProportionValues);

                    // Filters on Points.Length, the size of the whole Col by Row array rather than
                    // its count of true cells, then takes one at random.
                    BlockPuzzleItem randomItem = BlockPuzzleLevel.StandardItems
                        .Where(x => x.Points.Length == numberOfTiles)
                        .ToList()
                        .TakeRandom();
                    // Writing to Items[0] through Items[2] needs the view model to hold at least
                    // three items; item i is given slot i.
                    viewModel.Items[i].Active = true;
                    viewModel.Items[i].Display = true;
                    viewModel.Items[i].Color = list[i];
                    viewModel.Items[i].Descriptor = randomItem;
                    viewModel.Items[i].SpawnSlot = i;
                }
            }
        }

        public override void BP_Eat(BlockPuzzleBoardViewModel viewModel)
        {
            base.BP_Eat(viewModel);

            bool[,] eatMap = viewModel.GetEatMap();
            if (eatMap.AnyIs(true))
            {
                // One point per eaten cell, plus a bonus by threshold; later checks overwrite
                // earlier ones, so 0 to 14 cells add 0, 15 to 24 add 5, 25 to 34 add 10, and 35 or
                // more add 15. For example, 20 eaten cells score 20 + 5 = 25.
                int score = eatMap.CountValue(true);
                int comboScore = 0;
                if (score >= 15)
                {
                    comboScore = 5;
                }
                if (score >= 25)
                {
                    comboScore = 10;
                }
                if (score >= 35)
                {
                    comboScore = 15;
                }
                // Each marked cell bursts the tile at the same index in the tile map, and
                // GetTileMap is fetched again for every cell.
                for (int i = 0; i < eatMap.GetLength(0); i++)
                {
                    for (int j = 0; j < eatMap.GetLength(1); j++)
                    {
                        if (eatMap[i, j])
                        {
                            var map = viewModel.GetTileMap();
                            map[i, j].ExecuteBP_Burst(1);
                        }
                    }
                }
                BlockPuzzleService.BlockPuzzleRoot.TotalScore += score + comboScore;
                BlockPuzzleService.BlockPuzzleRoot.Score += score + comboScore;
                // The floating text shows the total including the bonus; the burst sound follows
                // after a single 50 ms tick.
                AdvancedPoolManager.Instance.SpawnText("Score", "+" + (score + comboScore), Vector3.zero);
                Observable.Interval(TimeSpan.FromMilliseconds(50)).Take(1).Subscribe(_ =>
                {
                    MyAudioControllerService.Instance.Play(SoundEnum.ItemBurst);
                });

                // Saved here only when something was eaten and the game is still playing; the
                // placement that led here was already saved in BP_PlaceOn.
                if (viewModel.IsPlaying)
                {
                    BlockPuzzleService.SaveGame(false);
                }
            }
        }
    }
}
