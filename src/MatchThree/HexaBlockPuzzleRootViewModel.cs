/*
 * Extends the game root view model with reactive best score, score, coin, chosen skill and hint
 * flag, a collection of skill view models, and an HB_TweenScore signal that carries no argument.
 * Bind creates every property object and the signal, so it must run before any wrapper property or
 * ExecuteHB_TweenScore is used; before that the backing fields are null. Read and Write use the
 * same keys in the same order, and save or load the chosen skill and skill list only when the
 * stream's DeepSerialize flag is set. The derived class adds a game-over query that it hands to
 * the board.
 */
namespace MatchThree
{
	using System.Collections.Generic;
	using uFrame.Kernel;
	using uFrame.MVVM;
	using uFrame.IOC;
	using UnityEngine;

	/// <summary>
	/// Adds Score, BestScore, Coin, the skills and the HB_TweenScore signal to the game root.
	/// </summary>
	public class HexaBlockPuzzleRootViewModelBase : GameRootBaseViewModel
	{
		/// <summary>
		/// Only passes the aggregator to the base; the properties are created later, in Bind.
		/// </summary>
		public HexaBlockPuzzleRootViewModelBase (uFrame.Kernel.IEventAggregator aggregator):base(aggregator){}

		/// <summary>
		/// These backing fields stay null until Bind assigns them; the public wrappers read them
		/// directly.
		/// </summary>
		private uFrame.MVVM.P<int> _BestScoreProperty;
		private uFrame.MVVM.P<int> _ScoreProperty;
		private uFrame.MVVM.P<int> _CoinProperty;
		private uFrame.MVVM.P<HexaBlockPuzzleSkillViewModel> _ChoosingSkillProperty;
		private uFrame.MVVM.P<bool> _ShouldUseHintProperty;
		private uFrame.MVVM.ModelCollection<HexaBlockPuzzleSkillViewModel> _Skills;
		private uFrame.MVVM.Signal<HB_TweenScoreCommand> _HB_TweenScore;

		public virtual uFrame.MVVM.P<int> BestScoreProperty
		{
			get { return _BestScoreProperty;}
			set {_BestScoreProperty = value;}
		}

		public virtual uFrame.MVVM.P<int> ScoreProperty
		{
			get { return _ScoreProperty;}
			set {_ScoreProperty = value;}
		}

		public virtual uFrame.MVVM.P<int> CoinProperty
		{
			get { return _CoinProperty;}
			set {_CoinProperty = value;}
		}

		public virtual uFrame.MVVM.P<HexaBlockPuzzleSkillViewModel> ChoosingSkillProperty
		{
			get { return _ChoosingSkillProperty;}
			set {_ChoosingSkillProperty = value;}
		}

		public virtual uFrame.MVVM.P<bool> ShouldUseHintProperty
		{
			get { return _ShouldUseHintProperty;}
			set {_ShouldUseHintProperty = value;}
		}

		/// <summary>
		/// Reads and writes go through the P&lt;int&gt;, so a change reaches its subscribers;
		/// before Bind, reading BestScoreProperty.Value throws a NullReferenceException.
		/// </summary>
		public virtual int BestScore
		{
			get
			{
				return BestScoreProperty.Value;
			}
			set
			{
				BestScoreProperty.Value = value;
			}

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

		public virtual int Coin
		{
			get
			{
				return CoinProperty.Value;
			}
			set
			{
				CoinProperty.Value = value;
			}

		}

		public virtual HexaBlockPuzzleSkillViewModel ChoosingSkill
		{
			get
			{
				return ChoosingSkillProperty.Value;
			}
			set
			{
				ChoosingSkillProperty.Value = value;
			}

		}

		public virtual bool ShouldUseHint
		{
			get
			{
				return ShouldUseHintProperty.Value;
			}
			set
			{
				ShouldUseHintProperty.Value = value;
			}

		}

		/// <summary>
		/// The setter replaces the whole collection object, so code that subscribed to the old
		/// collection will not see changes made to the new one.
		/// </summary>
		public virtual uFrame.MVVM.ModelCollection<HexaBlockPuzzleSkillViewModel> Skills
		{
			get { return _Skills;}
			set {_Skills = value;}
		}

		public virtual uFrame.MVVM.Signal<HB_TweenScoreCommand> HB_TweenScore
		{
			get { return _HB_TweenScore;}
			set {_HB_TweenScore = value;}
		}

		public override void Bind ()
		{
			// The base is bound first, so its properties exist before this class adds its own.
			base.Bind();
			this.HB_TweenScore = new uFrame.MVVM.Signal<HB_TweenScoreCommand>(this);
			_BestScoreProperty = new uFrame.MVVM.P<int>(this,"BestScore");
			_ScoreProperty = new uFrame.MVVM.P<int>(this,"Score");
			_CoinProperty = new uFrame.MVVM.P<int>(this,"Coin");
			_ChoosingSkillProperty = new uFrame.MVVM.P<HexaBlockPuzzleSkillViewModel>(this,"ChoosingSkill");
			_ShouldUseHintProperty = new uFrame.MVVM.P<bool>(this,"ShouldUseHint");
			_Skills = new uFrame.MVVM.ModelCollection<HexaBlockPuzzleSkillViewModel>(this,"Skills");
		}


		public virtual void ExecuteHB_TweenScore()
		{
			// Each call pushes a new, empty command to everything subscribed to the signal.
			this.HB_TweenScore.OnNext(new HB_TweenScoreCommand{
			});
		}

		public override void Read(ISerializerStream stream)
		{
			base.Read(stream);
			this.BestScore = stream.DeserializeInt("BestScore");
			this.Score = stream.DeserializeInt("Score");
			this.Coin = stream.DeserializeInt("Coin");
			// In a shallow read, ChoosingSkill and Skills keep their current values, because Write
			// leaves them out of shallow streams as well.
			if (stream.DeepSerialize)
			{
				this.ChoosingSkill = stream.DeserializeObject<HexaBlockPuzzleSkillViewModel>("ChoosingSkill");
			}
			this.ShouldUseHint = stream.DeserializeBool("ShouldUseHint");
			if (stream.DeepSerialize)
			{
				// The list is cleared first, so a reload replaces the skills instead of appending
				// them: three held and three read gives three, not six.
				this.Skills.Clear();
				this.Skills.AddRange(stream.DeserializeObjectArray<HexaBlockPuzzleSkillViewModel>("Skills"));
			}
		}

		public override void Write(ISerializerStream stream)
		{
			base.Write(stream);
			stream.SerializeInt("BestScore", this.BestScore);
			stream.SerializeInt("Score", this.Score);
			stream.SerializeInt("Coin", this.Coin);
			if (stream.DeepSerialize)
			{
				stream.SerializeObject("ChoosingSkill", this.ChoosingSkill);
			}
			stream.SerializeBool("ShouldUseHint", this.ShouldUseHint);
			if (stream.DeepSerialize)
			{
				stream.SerializeArray<HexaBlockPuzzleSkillViewModel>("Skills", this.Skills);
			}
		}

		protected override void FillCommands(List<ViewModelCommandInfo> list)
		{
			base.FillCommands(list);
			// The parameter type is void because HB_TweenScoreCommand is sent with no argument.
			list.Add(new ViewModelCommandInfo("HB_TweenScore", this.HB_TweenScore) { ParameterType = typeof(void) });
		}

		protected override void FillProperties(List<ViewModelPropertyInfo> list)
		{
			base.FillProperties(list);
			// The boolean flags differ only for the entries that hold view models: ChoosingSkill
			// sets the first one, and Skills sets the first two.
			list.Add(new ViewModelPropertyInfo(this._BestScoreProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(this._ScoreProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(this._CoinProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(this._ChoosingSkillProperty, true, false, false, false));
			list.Add(new ViewModelPropertyInfo(this._ShouldUseHintProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(this._Skills, true, true, false, false));
		}


	}

	public class HexaBlockPuzzleRootViewModel : HexaBlockPuzzleRootViewModelBase
	{

		public HexaBlockPuzzleRootViewModel (uFrame.Kernel.IEventAggregator aggregator) : base (aggregator)
		{
		}

	    /// <summary>
	    /// The game is over when the board says so.
	    /// </summary>
	    public bool IsGameOver()
	    {
	        // Board must be a HexaBlockPuzzleBoardViewModel; otherwise the as-cast yields null and
	        // this call throws.
	        return (Board as HexaBlockPuzzleBoardViewModel).IsGameOver();
	    }
    }
}
