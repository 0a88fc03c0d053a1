/*
 * Serializable save records: board stats with total score, placed tiles and tray pieces, each
 * piece stored with its active flag, shape, color and slot.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MatchThree
{
    [System.Serializable]
    public class BlockPuzzleSaveStats : GameSaveStatsBase
    {
        public int TotalScore;
        public List<BlockPuzzleTile> Tiles;
        public List<BlockPuzzleItemSave> Items;
    }

    [System.Serializable]
    public class BlockPuzzleItemSave
    {
        public bool Active;
        public BlockPuzzleItem Descriptor;
        public int Color;
        public int Slot;
    }
}
