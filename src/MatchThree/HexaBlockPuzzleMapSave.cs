/*
 * Serializable save records: the stats add placed moves, a total score, items and their colors to
 * the base stats, and the item record holds one item's state and slot.
 */
using System.Collections.Generic;

namespace MatchThree
{
    [System.Serializable()]
    public class HexaBlockPuzzleSaveStats : GameSaveStatsBase
    {
        public List<HexaBlockPuzzleMove> Moves = new List<HexaBlockPuzzleMove>();
        public int TotalScore;

        public List<HexaBlockItem> Items;
        public List<int> Colors;
    }

    [System.Serializable()]
    public class HexaBlockPuzzleItemSave
    {
        public bool Active;
        public HexaBlockItem Descriptor;
        public int Color;
        public int Slot;
    }
}
