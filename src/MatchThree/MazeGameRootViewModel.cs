/*
 * Copies the maze root's level, move count, time and board moves to and from a MazeGameSaveStats
 * record. Group and category for a snapshot come from the level manager's current level, and the
 * moves come from the board.
 */
using System.Linq;
using uFrame.Kernel;
using uFrame.MVVM;


namespace MatchThree {
    /// <summary>
    /// The maze root adds nothing to the game root state.
    /// </summary>
    public class MazeGameRootViewModelBase : GameRootBaseViewModel {
        
        public MazeGameRootViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
    
    public class MazeGameRootViewModel : MazeGameRootViewModelBase {
        
        public MazeGameRootViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// Board must be a MazeGameBoardViewModel here, since its Moves are read through that cast.
        /// </summary>
        public MazeGameSaveStats GetMazeGameSaveStats() {
            MazeGameSaveStats stats = new MazeGameSaveStats();
            stats.GroupId = LevelManagerService.Instance.CurrentLevelSystem.CurrentLevel.GroupId;
            stats.CategoryId = LevelManagerService.Instance.CurrentLevelSystem.CurrentLevel.CategoryId;
            stats.LevelId = LevelId;
            stats.MoveCount = MoveCount;
            // ToList copies the moves into a new list, so later moves on the board do not change
            // the snapshot.
            stats.Moves = (this.Board as MazeGameBoardViewModel).Moves.ToList();
            stats.Time = TimeCount;
            return stats;
        }
        
        /// <summary>
        /// Restores saved values and swaps the board's moves for the saved ones while keeping the
        /// same Moves collection object.
        /// </summary>
        public void SetMazeGameSaveStats(MazeGameSaveStats stats) {
            CategoryId = stats.CategoryId;
            LevelId = stats.LevelId;
            MoveCount = stats.MoveCount;
            TimeCount = stats.Time;
            var mazeGameBoardVM = this.Board as MazeGameBoardViewModel;
            // Removes from the end backwards, so each RemoveAt leaves the indices still to visit
            // valid.
            for (int i = mazeGameBoardVM.Moves.Count - 1; i >= 0; i--) {
                mazeGameBoardVM.Moves.RemoveAt(i);
            }
            foreach (var move in stats.Moves) {
                mazeGameBoardVM.Moves.Add(move);
            }
        }
    }
}
