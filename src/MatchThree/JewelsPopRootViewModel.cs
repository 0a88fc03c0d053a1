/*
 * Computes each level's target score and moves game state into and out of a JewelsPopSaveStats
 * record. Saving copies the level, counters, score and the board's move list, and reads group and
 * category from the current level; loading writes these back and replaces the board's moves.
 */
using System.Linq;
using uFrame.Kernel;
namespace MatchThree
{
    public class JewelsPopRootViewModel : JewelsPopRootViewModelBase {
        public JewelsPopRootViewModel(IEventAggregator aggregator) : base(aggregator) {
    

		}
		private int[] targets = new int[] {10, 20, 30, 50, 80, 120, 150};

		public override int ComputeTargetScore() {
			if (LevelId < targets.Length) {
				return targets[LevelId];
			} else {
				// Past the table, each level adds the last gap, 150 - 120 = 30: LevelId 7 gives
				// 150 + 1 * 30 = 180, and LevelId 8 gives 210.
				return targets[targets.Length - 1] + (LevelId + 1 - targets.Length) * (targets[targets.Length - 1] - targets[targets.Length - 2]);
			}
		}
	
		public JewelsPopSaveStats GetJewelsPopSaveStats(){
			JewelsPopSaveStats stats = new JewelsPopSaveStats ();
			stats.GroupId = LevelManagerService.Instance.CurrentLevelSystem.CurrentLevel.GroupId;
			stats.CategoryId = LevelManagerService.Instance.CurrentLevelSystem.CurrentLevel.CategoryId;
			stats.LevelId = LevelId;
			stats.MoveCount = MoveCount;
			// ToList builds a new list, so the saved record doesn't share the board's live
			// collection.
			stats.Moves = (this.Board as JewelsPopBoardViewModel).Moves.ToList ();
			stats.nCoin = Coin;
			stats.Time = TimeCount;
			stats.Score = Score;
			return stats;
		}

		public void SetJewelsPopSaveStats(JewelsPopSaveStats stats){
			CategoryId = stats.CategoryId;
			LevelId = stats.LevelId;
			Score = stats.Score;
			Coin = stats.nCoin;
			MoveCount = stats.MoveCount;
			TimeCount = stats.Time;
			var jewelPopBoardVM = this.Board as JewelsPopBoardViewModel;
			// Removing from the end keeps every remaining index valid while the collection
			// shrinks.
			for (int i = jewelPopBoardVM.Moves.Count - 1; i >= 0; i--) {
				jewelPopBoardVM.Moves.RemoveAt (i);
			}
			foreach (var move in stats.Moves) {
				jewelPopBoardVM.Moves.Add (move);
			}
		}

		public override int ComputeBestScore() {
			return 0;
		}
	}
}
