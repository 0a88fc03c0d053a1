/*
 * Board view model for the block puzzle. It restores a saved board, turns active tiles into grids
 * indexed by column and row, finds full lines and tests whether any active piece still fits. Tiles
 * act as a pool: a tile is free only when both Active and Display are false. GetAnActiveTile hands
 * out free tiles before creating new ones through the injected controller, and LoadSavedBoard
 * relies on that pool. The map methods read LevelDescriptor, which must be a BlockPuzzleLevel;
 * otherwise the cast gives null and the size lookup throws.
 */
namespace MatchThree
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;

    public class BlockPuzzleBoardViewModel : BlockPuzzleBoardViewModelBase
    {
        public BlockPuzzleBoardViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// Filled by the uFrame container. It is called only when the pool has no free tile left.
        /// </summary>
        [uFrame.IOC.Inject]
        public BlockPuzzleTileController BlockPuzzleTileController { get; set; }
        
        //call when load saved board
        public void LoadSavedBoard(List<BlockPuzzleTile> tiles, List<BlockPuzzleItemSave> items)
        {
            // With no saved pieces, the current items are left as they are and a fresh spawn is
            // requested instead.
            if (items == null || items.Count == 0)  //create first select items
            {
                this.BP_Spawn.Publish();
            }
            else
            {
                // Every item is hidden and cleared first, so a slot missing from the save ends up
                // inactive with SpawnSlot -1.
                foreach (var item in this.Items)
                {
                    item.Display = false;
                    item.Active = false;
                    item.SpawnSlot = -1;
                }

                foreach (var item in items)
                {
                    // Slot indexes Items directly, so every saved slot must be below Items.Count.
                    // Only Active, Color, Descriptor and the spawn slot are restored here, and an
                    // active piece is displayed again.
                    this.Items[item.Slot].Active = item.Active;
                    this.Items[item.Slot].Display = item.Active;
                    this.Items[item.Slot].Color = item.Color;
                    this.Items[item.Slot].Descriptor = item.Descriptor;
                    this.Items[item.Slot].SpawnSlot = item.Slot;
                }
            }

            // A null tile list leaves the current tiles untouched. Otherwise all tiles are hidden
            // first, so GetAnActiveTile reuses them in Tiles order. For example, with 10 pooled
            // tiles and 12 saved ones, all 10 are reused and 2 are created.
            if (tiles != null)
            {
                foreach (var tile in Tiles)
                {
                    tile.Display = false;
                    tile.Active = false;
                }

                foreach (var tile in tiles)
                {
                    GetAnActiveTile().Descriptor = tile;
                }
            }
        }

        //return a bool map of current tiles
        public bool[,] GetCurrentMap()
        {
            var level = LevelDescriptor as BlockPuzzleLevel;
            // Indexed [column, row]. A tile whose point lies outside nCols by nRows throws
            // IndexOutOfRangeException.
            bool[,] current = new bool[level.nCols, level.nRows];
            foreach (var tile in from x in Tiles where x.Active select x)
            {
                current[tile.Descriptor.Point.Col, tile.Descriptor.Point.Row] = true;
            }
            return current;
        }

        //return a bool map of tiles which will be eated
        public bool[,] GetEatMap()
        {
            var level = LevelDescriptor as BlockPuzzleLevel;
            bool[,] eat = new bool[level.nCols, level.nRows];
            bool[,] current = GetCurrentMap();

            // Dimension 0 is columns, so this pass tests each column and the next pass tests each
            // row. A cell on both a full row and a full column is simply marked twice.
            for (int i = 0; i < current.GetLength(0); i++)
            {
                if (current.AllAre(i, -1, true))
                {
                    eat.Populate(i, -1, true);
                }
            }

            for (int j = 0; j < current.GetLength(1); j++)
            {
                if (current.AllAre(-1, j, true))
                {
                    eat.Populate(-1, j, true);
                }
            }
            return eat;
        }

        //return a tiles map for tile objects
        public BlockPuzzleTileViewModel[,] GetTileMap()
        {
            var level = LevelDescriptor as BlockPuzzleLevel;
            BlockPuzzleTileViewModel[,] current = new BlockPuzzleTileViewModel[level.nCols, level.nRows];
            // Indexed like GetCurrentMap, and empty cells stay null. If two active tiles share a
            // point, the later one in Tiles wins.
            foreach (var tile in from x in Tiles where x.Active select x)
            {
                current[tile.Descriptor.Point.Col, tile.Descriptor.Point.Row] = tile;
            }
            return current;
        }

        //get an un-active tile from pool
        public BlockPuzzleTileViewModel GetAnActiveTile()
        {
            // Count and then First scan the pool twice. A tile counts as free only when neither
            // Active nor Display is set, so a tile still being shown is never reused.
            if(Tiles.Count(x=>(!x.Active && !x.Display)) >0)
            {
                BlockPuzzleTileViewModel target = Tiles.First(x => !x.Active && !x.Display);
                target.Active = true;
                target.Display= true;
                target.PointAlign = PointAlign.Center;
                return target;
            }
            else
            {
                // The pool is exhausted here. The new tile joins Tiles so later calls can reuse it
                // once it is released.
                BlockPuzzleTileViewModel target = this.BlockPuzzleTileController.CreateBlockPuzzleTile();
                this.Tiles.Add(target);
                target.Active = true;
                target.Display = true;
                target.PointAlign = PointAlign.Center;
                return target;
            }
        }

        //check if the current level get won
        public bool IsWin()
        {
            return true;
        }

        //check if more move is possible
        public bool NoMovePossible()
        {
            // With no active piece, the method reports that moves remain.
            if (this.Items.Count(x => x.Active) == 0)
                return false;

            var level = LevelDescriptor as BlockPuzzleLevel;
            var map = GetCurrentMap();

            // Tries every cell as an anchor and returns false at the first cell where any active
            // piece does not conflict with the current map. It returns true only when every active
            // piece conflicts at every cell. On a 10 by 10 board that is up to 100 anchors per
            // piece.
            for (int i = 0; i < level.nCols; i++)
            {
                for (int j = 0; j < level.nRows; j++)
                {
                    var point = new Point(i, j);
                    if (Items.Where(x=>x.Active).ToList().Any(item => !map.ConflictWith(item.Descriptor.Map, point)))
                        return false;

                }
            }
            return true;
        }

        /// <summary>
        /// Groups active tiles by column, in ascending column order, skipping empty columns; within
        /// a group, tiles keep their order in Tiles. The map supplies only the column count, so
        /// tiles in columns at or beyond its width are left out.
        /// </summary>
        public List<List<BlockPuzzleTileViewModel>> GetOrderListOfTiles(bool[,] currentMap)
        {
            List<List<BlockPuzzleTileViewModel>> newTiles = new List<List<BlockPuzzleTileViewModel>>();
            List<BlockPuzzleTileViewModel> tiles = Tiles.Where(x =>x.Active).ToList();

            for (int i = 0; i < currentMap.GetLength(0); i++)
            {
                
                var m = tiles.Where(x => x.Descriptor.Point.Col == i).ToList();
                if (m.Count > 0)
                {
                    newTiles.Add(m);
                    // Removing the grouped tiles shortens the list scanned for later columns.
                    tiles.RemoveAll(x => x.Descriptor.Point.Col == i);
                }
            }
            return newTiles;
        }
    }
}
