/*
 * Converts the puzzle root's state to and from HexaBlockPuzzleSaveStats. GetSaveStats snapshots
 * counters, placed moves and the colors of active items; LoadSavedGame writes counters and moves
 * back, rebuilds the board from the moves, then restores items or asks the board to spawn new
 * ones. Both require root.Board to be a HexaBlockPuzzleBoardViewModel.
 */
using System.Collections.Generic;
using System.Linq;

namespace MatchThree
{
    public static class HexaBlockPuzzleHelper
    {
        public static HexaBlockPuzzleSaveStats GetSaveStats(this HexaBlockPuzzleRootViewModel root)
        {
            var board = (root.Board as HexaBlockPuzzleBoardViewModel);

            // ToList copies the moves into a new list, so later additions to the board do not
            // change the snapshot.
            List<HexaBlockPuzzleMove> moves = board.Moves.ToList();

            var stats = new HexaBlockPuzzleSaveStats();
            stats.GroupId = 0;
            stats.CategoryId = 0;
            stats.LevelId = root.LevelId;
            stats.MoveCount = root.MoveCount;
            stats.Time = root.TimeCount;
            stats.Score = root.Score;
            stats.Moves = moves;
            stats.Colors = board.Items.Where(x => x.Active).Select(x => x.Color).ToList();

            return stats;
        }

        public static void LoadSavedGame(this HexaBlockPuzzleRootViewModel root, HexaBlockPuzzleSaveStats stats)
        {
            root.CategoryId = stats.CategoryId;
            root.LevelId = stats.LevelId;
            root.Score = stats.Score;
            root.MoveCount = stats.MoveCount;
            root.TimeCount = stats.Time;

            var board = (root.Board as HexaBlockPuzzleBoardViewModel);

            // Removing from the end keeps each remaining index valid while the list shrinks.
            for (int i = board.Moves.Count - 1; i >= 0; i--)
                board.Moves.RemoveAt(i);

            foreach (var move in stats.Moves)
            {
                board.Moves.Add(move);
            }

            // Runs after the moves are replaced so the board reflects the saved placements.
            board.UpdateBoard();

            foreach (var item in board.Items)
            {
                item.Active = false;
                item.Display = false;
                item.Slot = null;
            }

            if (stats.Items != null)
                for (int i = 0; i < stats.Items.Count; i++)
                {
                    // Item i takes stats.Colors[i], so Colors needs at least as many entries as
                    // Items.
                    board.Items[i].Active = true;
                    board.Items[i].Display = true;
                    board.Items[i].Color = stats.Colors[i];
                    board.Items[i].Slot = board.GetAnSlot();
                }
            else
            {
                board.HB_Spawn.Publish();
            }
        }
    }
}
