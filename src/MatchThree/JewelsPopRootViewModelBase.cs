/*
 * Declares the root view model's score, best score, target score and coin as observable
 * properties, plus undo and continue command signals. TargetScore and BestScore are computed. Bind
 * creates the properties and then calls the Reset methods, which tie each one to its Compute
 * method and the properties it depends on. Only Score and Coin are read and written by
 * serialization. Here both Compute methods return 0, and virtual overrides can supply real values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;
using UnityEngine;


namespace MatchThree
{
	public class JewelsPopRootViewModelBase : GameRootBaseViewModel
	{ 
		/// <summary>
		/// Keep the current computed-property subscriptions, so a Reset can dispose the old one
		/// before creating its replacement.
		/// </summary>
		private IDisposable _TargetScoreDisposable;
		private IDisposable _BestScoreDisposable;
		private P<int> _TargetScoreProperty;
		private P<int> _BestScoreProperty;
		private P<int> _ScoreProperty;
		private P<int> _CoinProperty;
		private Signal<JP_UndoCommand> _JP_Undo;
		private Signal<JP_ContinueCommand> _JP_Continue;
		
		public JewelsPopRootViewModelBase(IEventAggregator aggregator) : base(aggregator) { }
		
		public virtual P<int> TargetScoreProperty
		{
		    get { return _TargetScoreProperty; }
		    set { _TargetScoreProperty = value; }
		}
		
		public virtual P<int> BestScoreProperty
		{
		    get { return _BestScoreProperty; }
		    set { _BestScoreProperty = value; }
		}
		
		public virtual P<int> ScoreProperty
		{
		    get { return _ScoreProperty; }
		    set { _ScoreProperty = value; }
		}
		
		public virtual P<int> CoinProperty
		{
		    get { return _CoinProperty; }
		    set { _CoinProperty = value; }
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
		
		public virtual Signal<JP_UndoCommand> JP_Undo
		{
		    get { return _JP_Undo; }
		    set { _JP_Undo = value; }
		}
		
		public virtual Signal<JP_ContinueCommand> JP_Continue
		{
		    get { return _JP_Continue; }
		    set { _JP_Continue = value; }
		}
		
		public override void Bind()
		{
			base.Bind();
			// The two signals carry no argument and a JewelsPopArcadeSave respectively, as
			// registered in FillCommands.
			JP_Undo = new Signal<JP_UndoCommand>(this);
			JP_Continue = new Signal<JP_ContinueCommand>(this);
			_TargetScoreProperty = new P<int>(this, "TargetScore");
			_BestScoreProperty = new P<int>(this, "BestScore");
			_ScoreProperty = new P<int>(this, "Score");
			_CoinProperty = new P<int>(this, "Coin");
			// Must follow the property creation above, because both Reset methods dereference
			// _TargetScoreProperty and _BestScoreProperty.
			ResetTargetScore();
			ResetBestScore();
		}
		
		public virtual void ExecuteJP_Undo()
		{
			JP_Undo.OnNext(new JP_UndoCommand());
		}
		
		/// <summary>
		/// Wraps the save passed in and pushes it through JP_Continue.
		/// </summary>
		public virtual void ExecuteJP_Continue(JewelsPopArcadeSave argument)
		{
			JP_Continue.OnNext(new JP_ContinueCommand()
			{ Argument = argument});
		}
		
		/// <summary>
		/// TargetScore and BestScore are not read, since their computations set them.
		/// </summary>
		public override void Read(ISerializerStream stream)
		{
			base.Read(stream);
			Score = stream.DeserializeInt("Score");
			Coin = stream.DeserializeInt("Coin");
		}
		
		public override void Write(ISerializerStream stream)
		{
			base.Write(stream);
			stream.SerializeInt("Score", Score);
			stream.SerializeInt("Coin", Coin);
		}
		
		protected override void FillCommands(List<ViewModelCommandInfo> list)
		{
			base.FillCommands(list);
			list.Add(new ViewModelCommandInfo("JP_Undo", JP_Undo){ParameterType = typeof(void)});
			list.Add(new ViewModelCommandInfo("JP_Continue", JP_Continue){ParameterType = typeof(JewelsPopArcadeSave)});
		}
		
		protected override void FillProperties(List<ViewModelPropertyInfo> list)
		{
			base.FillProperties(list);
			// The last flag is true only for TargetScore and BestScore, the two properties that
			// ToComputed drives.
			list.Add(new ViewModelPropertyInfo(_TargetScoreProperty,false,false,false,true));
			list.Add(new ViewModelPropertyInfo(_BestScoreProperty,false,false,false,true));
			list.Add(new ViewModelPropertyInfo(_ScoreProperty,false,false,false,false));
			list.Add(new ViewModelPropertyInfo(_CoinProperty,false,false,false,false));
		}
		
		/// <summary>
		/// TargetScore is recomputed when LevelIdProperty or PlayModeProperty, which come from the
		/// base root, change.
		/// </summary>
		public virtual IEnumerable<IObservableProperty> GetTargetScoreDependents()
		{
			yield return LevelIdProperty;
			yield return PlayModeProperty;
			yield break;
		}
		
		
		/// <summary>
		/// BestScore is recomputed whenever Score changes.
		/// </summary>
		public virtual IEnumerable<IObservableProperty> GetBestScoreDependents()
		{
			yield return ScoreProperty;
			yield break;
		}
		
		public virtual void ResetTargetScore()
		{
			// Disposing first stops the previous computation, so two computations never both write
			// the same property after repeated resets.
			if (_TargetScoreDisposable != null) _TargetScoreDisposable.Dispose();
			// ToComputed ties the property to ComputeTargetScore and the dependents, and
			// DisposeWith(this) ends that link when this view model is disposed.
			_TargetScoreDisposable = _TargetScoreProperty.ToComputed(ComputeTargetScore, GetTargetScoreDependents().ToArray())
				.DisposeWith(this);
		}
		
		public virtual void ResetBestScore()
		{
			if (_BestScoreDisposable != null) _BestScoreDisposable.Dispose();
			_BestScoreDisposable = _BestScoreProperty.ToComputed(ComputeBestScore, GetBestScoreDependents().ToArray())
				.DisposeWith(this);
		}
		
		/// <summary>
		/// Returns 0 here, so TargetScore stays 0 unless an override supplies a value.
		/// </summary>
		public virtual int ComputeTargetScore()
		{
			return default(int);
		}
		
		/// <summary>
		/// Returns 0 here. An override gets called again on every Score change to update BestScore.
		/// </summary>
		public virtual int ComputeBestScore()
		{
			return default(int);
		}
	}
	
	
}
