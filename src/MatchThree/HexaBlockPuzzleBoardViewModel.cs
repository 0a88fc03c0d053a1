/*
 * Pools and refreshes the tile, item and slot view models that draw a hexagonal block puzzle
 * board. Each pooling method hands out the first inactive entry of its collection and creates a
 * new one through an injected controller only when none is free, so the collections grow but
 * nothing here removes entries. UpdateBoard passes Moves to Board.BoardAtMoves and then copies
 * Board.Map onto the TileVMs grid. UpdateHint returns every hint tile to its pool before taking
 * one tile per positive cell of HintMap.
 */
using System.Linq;
using uFrame.IOC;
using UniRx;
using UnityEngine;

namespace MatchThree
{
    public class HexaBlockPuzzleBoardViewModel : HexaBlockPuzzleBoardViewModelBase
    {
        /// <summary>
        /// Source of the cell values that UpdateBoard copies into TileVMs; it must be assigned
        /// before UpdateBoard runs.
        /// </summary>
        public HexaBlockPuzzleBoard Board;
        /// <summary>
        /// Grid of tile view models with the same indices as Board.Map. UpdateBoard tolerates a
        /// null entry at a cell whose value is zero or below, but needs a non-null entry at every
        /// cell whose value is positive.
        /// </summary>
        public HexaBlockTileViewModel[,] TileVMs;
        /// <summary>
        /// Filled by the container through Inject. The pooling methods call these controllers only
        /// when their collection has no inactive entry, so a controller is first used on the first
        /// pool miss.
        /// </summary>
        [Inject]
        public HexaBlockTileController HexaBlockTileController { set; get; }
        [Inject]
        public HexaItemSlotController HexaItemSlotController { set; get; }
        [Inject]
        public HexaBlockItemController HexaBlockItemController { set; get; }
        [Inject]
        public HexaBlockPuzzleService HexaBlockPuzzleService { set; get; }

        public int MovableItem = -1;

        public HexaBlockPuzzleBoardViewModel(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator)
        {
        }

        /// <summary>
        /// Pool accessor for BgTiles; the other tile pools below follow the same steps on their own
        /// collections.
        /// </summary>
        public HexaBlockTileViewModel GetABgTile()
        {
            // ToList takes a snapshot for the search. Find returns the first entry whose Active is
            // false, or null when every entry is in use or the collection is empty.
            var ret = BgTiles.ToList().Find(x => !x.Active);
            if (ret == null)
            {
                // No free tile: a new one is created and appended so that later calls can reuse it
                // once something sets its Active back to false.
                ret = HexaBlockTileController.CreateHexaBlockTile();
                BgTiles.Add(ret);
            }

            // Both flags are set on reused and new tiles alike, so the caller always receives a
            // tile that is visible and marked as taken.
            ret.Display = true;
            ret.Active = true;
            return ret;
        }

        /// <summary>
        /// Same pooling as GetABgTile, drawing from and growing BgTiles2.
        /// </summary>
        public HexaBlockTileViewModel GetABgTile2()
        {
            var ret = BgTiles2.ToList().Find(x => !x.Active);
            if (ret == null)
            {
                ret = HexaBlockTileController.CreateHexaBlockTile();
                BgTiles2.Add(ret);
            }

            ret.Display = true;
            ret.Active = true;
            return ret;
        }

        /// <summary>
        /// Same pooling as GetABgTile, drawing from and growing BgTiles3.
        /// </summary>
        public HexaBlockTileViewModel GetABgTile3()
        {
            var ret = BgTiles3.ToList().Find(x => !x.Active);
            if (ret == null)
            {
                ret = HexaBlockTileController.CreateHexaBlockTile();
                BgTiles3.Add(ret);
            }

            ret.Display = true;
            ret.Active = true;
            return ret;
        }

        public HexaBlockTileViewModel GetATile()
        {
            var ret = Tiles.ToList().Find(x => !x.Active);
            if (ret == null)
            {
                ret = HexaBlockTileController.CreateHexaBlockTile();
                Tiles.Add(ret);
            }

            ret.Display = true;
            ret.Active = true;
            return ret;
        }
        /// <summary>
        /// Pool accessor for HintTiles; UpdateHint depends on it returning tiles that were just
        /// deactivated.
        /// </summary>
        public HexaBlockTileViewModel GetAHintTile()
        {
            var ret = HintTiles.ToList().Find(x => !x.Active);
            if (ret == null)
            {
                ret = HexaBlockTileController.CreateHexaBlockTile();
                HintTiles.Add(ret);
            }

            ret.Display = true;
            ret.Active = true;
            return ret;
        }
        public HexaBlockTileViewModel GetAShadowTiles()
        {
            var ret = ShadowTiles.ToList().Find(x => !x.Active);
            if (ret == null)
            {
                ret = HexaBlockTileController.CreateHexaBlockTile();
                ShadowTiles.Add(ret);
            }

            ret.Display = true;
            ret.Active = true;
            return ret;
        }

        /// <summary>
        /// Slots come from their own controller and are pooled the same way as tiles.
        /// </summary>
        public HexaItemSlotViewModel GetAnSlot()
        {
            var ret = Slots.ToList().Find(x => !x.Active);
            if (ret == null)
            {
                ret = HexaItemSlotController.CreateHexaItemSlot();
                Slots.Add(ret);
            }

            // Unlike the tile and item pools, only Active is set here; Display keeps whatever
            // value the reused slot already had.
            ret.Active = true;
            return ret;
        }

        public HexaBlockItemViewModel GetAnItem()
        {
            var ret = Items.ToList().Find(x => !x.Active);
            if (ret == null)
            {
                ret = HexaBlockItemController.CreateHexaBlockItem();
                Items.Add(ret);
            }

            ret.Display = true;
            ret.Active = true;
            return ret;
        }

        public int[,] GetValueMap()
        {
            // Grid sized Point.TotalCols by Point.TotalRows and indexed [Col, Row]. Cells with no
            // qualifying tile keep the default value 0.
            var map = new int[Point.TotalCols, Point.TotalRows];
            foreach (var item in Tiles)
            {
                // Inactive tiles and negative values are skipped. For example, an active tile at
                // Col 2, Row 3 with Value 5 gives map[2,3] = 5, while an inactive tile at the same
                // point is ignored. If two active tiles share a point, the one later in Tiles
                // wins.
                if (item.Active && item.Value >= 0)
                {
                    map[item.Point.Col, item.Point.Row] = item.Value;
                }
            }
            return map;
        }

        public void UpdateBoard()
        {
            // The Moves collection goes to the board before the loop, so the loop copies Board.Map
            // as it stands after that call.
            Board.BoardAtMoves(Moves);
            for (int i = 0; i < Board.Map.GetLength(0); i++)
            {
                for (int j = 0; j < Board.Map.GetLength(1); j++)
                {
                    // A cell with a value of zero or below hides its tile view model if one
                    // exists. A positive cell copies its value and shows the tile: for example,
                    // Map[1,2] = 3 sets TileVMs[1,2].Value to 3 with Active and Display set to
                    // true.
                    if (Board.Map[i, j] <= 0)
                    {
                        if (TileVMs[i, j] != null)
                        {
                            TileVMs[i, j].Active = false;
                            TileVMs[i, j].Display = false;
                        }
                    }
                    else
                    {
                        TileVMs[i, j].Value = Board.Map[i, j];
                        TileVMs[i, j].Active = true;
                        TileVMs[i, j].Display = true;
                    }
                }
            }
        }

        public void UpdateHint()
        {
            // Deactivating every hint tile first lets GetAHintTile hand the same objects back out.
            // The pool only grows when the new map has more positive cells than the pool already
            // holds.
            foreach (var item in HintTiles)
            {
                item.Active = false;
                item.Display = false;
            }
            for (int i = 0; i < HintMap.GetLength(0); i++)
            {
                for (int j = 0; j < HintMap.GetLength(1); j++)
                {
                    if (HintMap[i, j] > 0)
                    {
                        var vm = GetAHintTile();
                        vm.Value = HintMap[i, j];
                        // Each positive cell gets its own tile placed at HexaPoint(i, j). With
                        // three positive cells, three tiles end up active and all other hint tiles
                        // stay hidden.
                        vm.Point = new HexaPoint(i, j);
                        vm.Active = true;
                        vm.Display = true;
                    }
                }
            }
        }

        public bool IsGameOver()
        {
            return false;
        }
        public int CountFreeSlot()
        {
            return 1;
        }
    }
}
