/*
 * Holds the block-puzzle root's score state and next-stage command, and converts between that root
 * and a save record. The base class follows the board's pattern: Bind creates the signal and three
 * integer properties, which are null until it runs, and Read and Write persist the three scores.
 * GetSaveStats gathers the board's items, its active tiles, and level and progress values into a
 * BlockPuzzleSaveStats. SetSaveStats copies part of such a record back onto the root.
 */
using System.Linq;

namespace MatchThree
{
	using System.Collections.Generic;
	using uFrame.Kernel;
	using uFrame.MVVM;
	using uFrame.IOC;
	using UnityEngine;

	public class BlockPuzzleRootViewModelBase : GameRootBaseViewModel
	{
		public BlockPuzzleRootViewModelBase (uFrame.Kernel.IEventAggregator aggregator):base(aggregator){}

		private uFrame.MVVM.P<int> _ScoreProperty;
		private uFrame.MVVM.P<int> _TotalScoreProperty;
		private uFrame.MVVM.P<int> _TargetScoreProperty;
		private uFrame.MVVM.Signal<BP_NextStageCommand> _BP_NextStage;

		public virtual uFrame.MVVM.P<int> ScoreProperty
		{
			get { return _ScoreProperty;}
			set {_ScoreProperty = value;}
		}

		public virtual uFrame.MVVM.P<int> TotalScoreProperty
		{
			get { return _TotalScoreProperty;}
			set {_TotalScoreProperty = value;}
		}

		public virtual uFrame.MVVM.P<int> TargetScoreProperty
		{
			get { return _TargetScoreProperty;}
			set {_TargetScoreProperty = value;}
		}

		public virtual int Score
		{
			get
			{
				return ScoreProperty.Value;
			}
			set
			{
				ScoreProperty.Value = value;
			}

		}

		public virtual int TotalScore
		{
			get
			{
				return TotalScoreProperty.Value;
			}
			set
			{
				TotalScoreProperty.Value = value;
			}

		}

		public virtual int TargetScore
		{
			get
			{
				return TargetScoreProperty.Value;
			}
			set
			{
				TargetScoreProperty.Value = value;
			}

		}

		public virtual uFrame.MVVM.Signal<BP_NextStageCommand> BP_NextStage
		{
			get { return _BP_NextStage;}
			set {_BP_NextStage = value;}
		}

		/// <summary>
		/// Score, TotalScore and TargetScore dereference null property fields until this runs.
		/// </summary>
		public override void Bind ()
		{
			base.Bind();
			this.BP_NextStage = new uFrame.MVVM.Signal<BP_NextStageCommand>(this);
			_ScoreProperty = new uFrame.MVVM.P<int>(this,"Score");
			_TotalScoreProperty = new uFrame.MVVM.P<int>(this,"TotalScore");
			_TargetScoreProperty = new uFrame.MVVM.P<int>(this,"TargetScore");
		}


		public virtual void ExecuteBP_NextStage()
		{
			this.BP_NextStage.OnNext(new BP_NextStageCommand{
			});
		}

		/// <summary>
		/// All three scores are read at any stream depth; no DeepSerialize check applies to them.
		/// </summary>
		public override void Read(ISerializerStream stream)
		{
			base.Read(stream);
			this.Score = stream.DeserializeInt("Score");
			this.TotalScore = stream.DeserializeInt("TotalScore");
			this.TargetScore = stream.DeserializeInt("TargetScore");
		}

		public override void Write(ISerializerStream stream)
		{
			base.Write(stream);
			stream.SerializeInt("Score", this.Score);
			stream.SerializeInt("TotalScore", this.TotalScore);
			stream.SerializeInt("TargetScore", this.TargetScore);
		}

		protected override void FillCommands(List<ViewModelCommandInfo> list)
		{
			base.FillCommands(list);
			list.Add(new ViewModelCommandInfo("BP_NextStage", this.BP_NextStage) { ParameterType = typeof(void) });
		}

		protected override void FillProperties(List<ViewModelPropertyInfo> list)
		{
			base.FillProperties(list);
			list.Add(new ViewModelPropertyInfo(this._ScoreProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(this._TotalScoreProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(this._TargetScoreProperty, false, false, false, false));
		}


	}

	public class BlockPuzzleRootViewModel : BlockPuzzleRootViewModelBase
	{

		public BlockPuzzleRootViewModel (uFrame.Kernel.IEventAggregator aggregator) : base (aggregator)
		{
		}
	    /// <summary>
	    /// Board is cast with as, so if it is not a BlockPuzzleBoardViewModel, board is null and
	    /// the first member access throws. Every item is saved with its Active flag. Tiles are
	    /// filtered to active ones and saved as bare descriptors. GroupId and CategoryId come from
	    /// the level manager's current level, not from this root, so they follow whatever level
	    /// that system points at when this runs.
	    /// </summary>
	    public BlockPuzzleSaveStats GetSaveStats()
	    {
	        var board = Board as BlockPuzzleBoardViewModel;
	        var items = board.Items.ToList().Select(x =>
	        {
	            var item = new BlockPuzzleItemSave();
	            item.Active = x.Active;
	            item.Descriptor = x.Descriptor;
	            item.Color = x.Color;
	            // The item's SpawnSlot is stored under the name Slot.
	            item.Slot = x.SpawnSlot;
	            return item;
	        }).ToList();
            var stats = new BlockPuzzleSaveStats();
            stats.GroupId = LevelManagerService.Instance.CurrentLevelSystem.CurrentLevel.GroupId;
            stats.CategoryId = LevelManagerService.Instance.CurrentLevelSystem.CurrentLevel.CategoryId;
            stats.LevelId = LevelId;
            stats.MoveCount = MoveCount;
            stats.Time = TimeCount;
            stats.Score = Score;
            stats.TotalScore = TotalScore;
            stats.Tiles = board.Tiles.Where(x => x.Active).Select(x => x.Descriptor).ToList();
            stats.Items = items;
	        return stats;
	    }

	    /// <summary>
	    /// Only category, level, the two scores, move count and time are copied. The record's
	    /// GroupId, Tiles and Items are not read here. Score and TotalScore are reactive
	    /// properties, so their subscribers are notified as each is set.
	    /// </summary>
	    public void SetSaveStats(BlockPuzzleSaveStats stats)
	    {
	        this.CategoryId = stats.CategoryId;
	        this.LevelId = stats.LevelId;
	        this.TotalScore = stats.TotalScore;
	        this.Score = stats.Score;
	        this.MoveCount = stats.MoveCount;
	        this.TimeCount = stats.Time;
	    }
    }
}
