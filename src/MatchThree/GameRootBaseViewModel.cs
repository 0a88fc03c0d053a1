/*
 * Holds the state of one match-three round as observable properties, exposes the round's commands
 * as signals, saves and loads part of that state, and derives three display values from the
 * counters and the limit. Bind must run first, because it creates every signal and property; until
 * then the value properties and Execute methods have nothing to work on. Bind ends by wiring
 * Seconds, TimeProgressFillAmount and nStarAcquired as computed properties. Each is recomputed
 * whenever one of the properties returned by its Get…Dependents method changes. Read and Write
 * store the same keys in the same order, and Board is stored only on a deep stream.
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
	/// <summary>
	/// Round state shared by every game root: level, state, play mode, counters, limit and board.
	/// Seconds, TimeProgressFillAmount and nStarAcquired are computed from the counters and the
	/// limit.
	/// </summary>
	public class GameRootBaseViewModelBase : ViewModel
	{
		/// <summary>
		/// These hold the live computed subscriptions for the three derived properties. Each Reset
		/// method disposes the old one before making a new one, so that no more than one
		/// computation writes each derived property.
		/// </summary>
		private IDisposable _SecondsDisposable;
		private IDisposable _TimeProgressFillAmountDisposable;
		private IDisposable _nStarAcquiredDisposable;
		/// <summary>
		/// These stay null until Bind assigns them. Bind writes the fields directly, not through
		/// the virtual setters below.
		/// </summary>
		private P<int> _CategoryIdProperty;
		private P<int> _LevelIdProperty;
		private P<GameState> _StateProperty;
		private P<GamePlayMode> _PlayModeProperty;
		private P<float> _TimeCountProperty;
		private P<int> _MoveCountProperty;
		private P<int> _HintCountProperty;
		private P<LevelBase> _LevelDescriptorProperty;
		private P<LimitType> _LimitTypeProperty;
		private P<int> _nLimitProperty;
		private P<GameBoardBaseViewModel> _BoardProperty;
		/// <summary>
		/// These three are fed by the computations set up in the Reset methods. A value written to
		/// them directly lasts only until one of their dependents changes.
		/// </summary>
		private P<int> _SecondsProperty;
		private P<float> _TimeProgressFillAmountProperty;
		private P<int> _nStarAcquiredProperty;
		/// <summary>
		/// Bind creates these, and each Execute method pushes a new command object through the
		/// matching one.
		/// </summary>
		private Signal<GameRoot_StartCommand> _GameRoot_Start;
		private Signal<GameRoot_ReplayCommand> _GameRoot_Replay;
		private Signal<GameRoot_ClearCommand> _GameRoot_Clear;
		private Signal<GameRoot_HintCommand> _GameRoot_Hint;
		private Signal<GameRoot_PauseCommand> _GameRoot_Pause;
		private Signal<GameRoot_ResumeCommand> _GameRoot_Resume;
		private Signal<GameRoot_ClearDataCommand> _GameRoot_ClearData;
		private Signal<GameRoot_PlayNextCommand> _GameRoot_PlayNext;
		private Signal<GameRoot_PlayPreviousCommand> _GameRoot_PlayPrevious;
		private Signal<GR_PlayACateGroupCommand> _GR_PlayACateGroup;
		private Signal<GameRoot_GameEndCommand> _GameRoot_GameEnd;

		/// <summary>
		/// Cleared by the game roots at each start; subscriptions added to it live for one round.
		/// </summary>
		public CompositeDisposable GameStartDisposables = new CompositeDisposable();

		/// <summary>
		/// Creates no properties or signals; that work happens in Bind.
		/// </summary>
		public GameRootBaseViewModelBase(IEventAggregator aggregator) : base(aggregator) { }

		/// <summary>
		/// If a property object is replaced after Bind, the computed values keep watching the old
		/// instance until their Reset method runs again. FillProperties also keeps listing the old
		/// field, because it reads the fields.
		/// </summary>
		public virtual P<int> CategoryIdProperty
		{
		    get { return _CategoryIdProperty; }
		    set { _CategoryIdProperty = value; }
		}

		public virtual P<int> LevelIdProperty
		{
		    get { return _LevelIdProperty; }
		    set { _LevelIdProperty = value; }
		}

		public virtual P<GameState> StateProperty
		{
		    get { return _StateProperty; }
		    set { _StateProperty = value; }
		}

		public virtual P<GamePlayMode> PlayModeProperty
		{
		    get { return _PlayModeProperty; }
		    set { _PlayModeProperty = value; }
		}

		public virtual P<float> TimeCountProperty
		{
		    get { return _TimeCountProperty; }
		    set { _TimeCountProperty = value; }
		}

		public virtual P<int> MoveCountProperty
		{
		    get { return _MoveCountProperty; }
		    set { _MoveCountProperty = value; }
		}

		public virtual P<int> HintCountProperty
		{
		    get { return _HintCountProperty; }
		    set { _HintCountProperty = value; }
		}

		public virtual P<LevelBase> LevelDescriptorProperty
		{
		    get { return _LevelDescriptorProperty; }
		    set { _LevelDescriptorProperty = value; }
		}

		public virtual P<LimitType> LimitTypeProperty
		{
		    get { return _LimitTypeProperty; }
		    set { _LimitTypeProperty = value; }
		}

		public virtual P<int> nLimitProperty
		{
		    get { return _nLimitProperty; }
		    set { _nLimitProperty = value; }
		}

		public virtual P<GameBoardBaseViewModel> BoardProperty
		{
		    get { return _BoardProperty; }
		    set { _BoardProperty = value; }
		}

		public virtual P<int> SecondsProperty
		{
		    get { return _SecondsProperty; }
		    set { _SecondsProperty = value; }
		}

		public virtual P<float> TimeProgressFillAmountProperty
		{
		    get { return _TimeProgressFillAmountProperty; }
		    set { _TimeProgressFillAmountProperty = value; }
		}

		public virtual P<int> nStarAcquiredProperty
		{
		    get { return _nStarAcquiredProperty; }
		    set { _nStarAcquiredProperty = value; }
		}

		/// <summary>
		/// Reads and writes go through the observable property. A set therefore reaches its
		/// subscribers and any computed value that lists it as a dependent.
		/// </summary>
		public virtual int CategoryId
		{
		    get
		    {
		        return CategoryIdProperty.Value;
		    }
		    set
		    {
		        CategoryIdProperty.Value = value;
		    }
		}

		public virtual int LevelId
		{
		    get
		    {
		        return LevelIdProperty.Value;
		    }
		    set
		    {
		        LevelIdProperty.Value = value;
		    }
		}

		public virtual GameState State
		{
		    get
		    {
		        return StateProperty.Value;
		    }
		    set
		    {
		        StateProperty.Value = value;
		    }
		}

		public virtual GamePlayMode PlayMode
		{
		    get
		    {
		        return PlayModeProperty.Value;
		    }
		    set
		    {
		        PlayModeProperty.Value = value;
		    }
		}

		/// <summary>
		/// Elapsed round time in seconds, and the time input for all three computed values. Read
		/// and Write do not store it, so a loaded round starts from whatever value it already had.
		/// </summary>
		public virtual float TimeCount
		{
		    get
		    {
		        return TimeCountProperty.Value;
		    }
		    set
		    {
		        TimeCountProperty.Value = value;
		    }
		}

		public virtual int MoveCount
		{
		    get
		    {
		        return MoveCountProperty.Value;
		    }
		    set
		    {
		        MoveCountProperty.Value = value;
		    }
		}

		public virtual int HintCount
		{
		    get
		    {
		        return HintCountProperty.Value;
		    }
		    set
		    {
		        HintCountProperty.Value = value;
		    }
		}

		public virtual LevelBase LevelDescriptor
		{
		    get
		    {
		        return LevelDescriptorProperty.Value;
		    }
		    set
		    {
		        LevelDescriptorProperty.Value = value;
		    }
		}

		public virtual LimitType LimitType
		{
		    get
		    {
		        return LimitTypeProperty.Value;
		    }
		    set
		    {
		        LimitTypeProperty.Value = value;
		    }
		}

		public virtual int nLimit
		{
		    get
		    {
		        return nLimitProperty.Value;
		    }
		    set
		    {
		        nLimitProperty.Value = value;
		    }
		}

		public virtual GameBoardBaseViewModel Board
		{
		    get
		    {
		        return BoardProperty.Value;
		    }
		    set
		    {
		        BoardProperty.Value = value;
		    }
		}

		/// <summary>
		/// Any value set here is overwritten by ComputeSeconds the next time TimeCount, LimitType
		/// or nLimit changes.
		/// </summary>
		public virtual int Seconds
		{
		    get
		    {
		        return SecondsProperty.Value;
		    }
		    set
		    {
		        SecondsProperty.Value = value;
		    }
		}

		public virtual float TimeProgressFillAmount
		{
		    get
		    {
		        return TimeProgressFillAmountProperty.Value;
		    }
		    set
		    {
		        TimeProgressFillAmountProperty.Value = value;
		    }
		}

		public virtual int nStarAcquired
		{
		    get
		    {
		        return nStarAcquiredProperty.Value;
		    }
		    set
		    {
		        nStarAcquiredProperty.Value = value;
		    }
		}

		public virtual Signal<GameRoot_StartCommand> GameRoot_Start
		{
		    get { return _GameRoot_Start; }
		    set { _GameRoot_Start = value; }
		}

		public virtual Signal<GameRoot_ReplayCommand> GameRoot_Replay
		{
		    get { return _GameRoot_Replay; }
		    set { _GameRoot_Replay = value; }
		}

		public virtual Signal<GameRoot_ClearCommand> GameRoot_Clear
		{
		    get { return _GameRoot_Clear; }
		    set { _GameRoot_Clear = value; }
		}

		public virtual Signal<GameRoot_HintCommand> GameRoot_Hint
		{
		    get { return _GameRoot_Hint; }
		    set { _GameRoot_Hint = value; }
		}

		public virtual Signal<GameRoot_PauseCommand> GameRoot_Pause
		{
		    get { return _GameRoot_Pause; }
		    set { _GameRoot_Pause = value; }
		}

		public virtual Signal<GameRoot_ResumeCommand> GameRoot_Resume
		{
		    get { return _GameRoot_Resume; }
		    set { _GameRoot_Resume = value; }
		}

		public virtual Signal<GameRoot_ClearDataCommand> GameRoot_ClearData
		{
		    get { return _GameRoot_ClearData; }
		    set { _GameRoot_ClearData = value; }
		}

		public virtual Signal<GameRoot_PlayNextCommand> GameRoot_PlayNext
		{
		    get { return _GameRoot_PlayNext; }
		    set { _GameRoot_PlayNext = value; }
		}

		public virtual Signal<GameRoot_PlayPreviousCommand> GameRoot_PlayPrevious
		{
		    get { return _GameRoot_PlayPrevious; }
		    set { _GameRoot_PlayPrevious = value; }
		}

		public virtual Signal<GR_PlayACateGroupCommand> GR_PlayACateGroup
		{
		    get { return _GR_PlayACateGroup; }
		    set { _GR_PlayACateGroup = value; }
		}

		public virtual Signal<GameRoot_GameEndCommand> GameRoot_GameEnd
		{
		    get { return _GameRoot_GameEnd; }
		    set { _GameRoot_GameEnd = value; }
		}

		/// <summary>
		/// Order matters here: signals first, then properties, then the computed wiring. The Reset
		/// calls read the property objects through the dependents lists, so they must not run
		/// before those objects exist.
		/// </summary>
		public override void Bind()
		{
			base.Bind();
			GameRoot_Start = new Signal<GameRoot_StartCommand>(this);
			GameRoot_Replay = new Signal<GameRoot_ReplayCommand>(this);
			GameRoot_Clear = new Signal<GameRoot_ClearCommand>(this);
			GameRoot_Hint = new Signal<GameRoot_HintCommand>(this);
			GameRoot_Pause = new Signal<GameRoot_PauseCommand>(this);
			GameRoot_Resume = new Signal<GameRoot_ResumeCommand>(this);
			GameRoot_ClearData = new Signal<GameRoot_ClearDataCommand>(this);
			GameRoot_PlayNext = new Signal<GameRoot_PlayNextCommand>(this);
			GameRoot_PlayPrevious = new Signal<GameRoot_PlayPreviousCommand>(this);
			GR_PlayACateGroup = new Signal<GR_PlayACateGroupCommand>(this);
			GameRoot_GameEnd = new Signal<GameRoot_GameEndCommand>(this);
			_CategoryIdProperty = new P<int>(this, "CategoryId");
			_LevelIdProperty = new P<int>(this, "LevelId");
			_StateProperty = new P<GameState>(this, "State");
			_PlayModeProperty = new P<GamePlayMode>(this, "PlayMode");
			_TimeCountProperty = new P<float>(this, "TimeCount");
			_MoveCountProperty = new P<int>(this, "MoveCount");
			_HintCountProperty = new P<int>(this, "HintCount");
			_LevelDescriptorProperty = new P<LevelBase>(this, "LevelDescriptor");
			_LimitTypeProperty = new P<LimitType>(this, "LimitType");
			_nLimitProperty = new P<int>(this, "nLimit");
			_BoardProperty = new P<GameBoardBaseViewModel>(this, "Board");
			_SecondsProperty = new P<int>(this, "Seconds");
			_TimeProgressFillAmountProperty = new P<float>(this, "TimeProgressFillAmount");
			_nStarAcquiredProperty = new P<int>(this, "nStarAcquired");
			// Each call computes the value once at wiring time and then subscribes to its
			// dependents.
			ResetSeconds();
			ResetTimeProgressFillAmount();
			ResetnStarAcquired();
		}

		/// <summary>
		/// Wraps the save in a command and sends it through the signal created in Bind. Calling
		/// this before Bind finds a null signal.
		/// </summary>
		public virtual void ExecuteGameRoot_Start(GameSaveBase argument)
		{
			GameRoot_Start.OnNext(new GameRoot_StartCommand()
			{ Argument = argument});
		}

		public virtual void ExecuteGameRoot_Replay()
		{
			GameRoot_Replay.OnNext(new GameRoot_ReplayCommand());
		}

		public virtual void ExecuteGameRoot_Clear()
		{
			GameRoot_Clear.OnNext(new GameRoot_ClearCommand());
		}

		public virtual void ExecuteGameRoot_Hint()
		{
			GameRoot_Hint.OnNext(new GameRoot_HintCommand());
		}

		public virtual void ExecuteGameRoot_Pause()
		{
			GameRoot_Pause.OnNext(new GameRoot_PauseCommand());
		}

		public virtual void ExecuteGameRoot_Resume()
		{
			GameRoot_Resume.OnNext(new GameRoot_ResumeCommand());
		}

		public virtual void ExecuteGameRoot_ClearData()
		{
			GameRoot_ClearData.OnNext(new GameRoot_ClearDataCommand());
		}

		public virtual void ExecuteGameRoot_PlayNext()
		{
			GameRoot_PlayNext.OnNext(new GameRoot_PlayNextCommand());
		}

		public virtual void ExecuteGameRoot_PlayPrevious()
		{
			GameRoot_PlayPrevious.OnNext(new GameRoot_PlayPreviousCommand());
		}

		/// <summary>
		/// Same pattern as the other Execute methods, with the category group carried as the
		/// command's Argument.
		/// </summary>
		public virtual void ExecuteGR_PlayACateGroup(CategoryGroup argument)
		{
			GR_PlayACateGroup.OnNext(new GR_PlayACateGroupCommand()
			{ Argument = argument});
		}

		public virtual void ExecuteGameRoot_GameEnd(GameResult argument)
		{
			GameRoot_GameEnd.OnNext(new GameRoot_GameEndCommand()
			{ Argument = argument});
		}

		/// <summary>
		/// Keys and order match Write. TimeCount, LevelDescriptor and the computed values are not
		/// stored.
		/// </summary>
		public override void Read(ISerializerStream stream)
		{
			// Base data is read before this class's keys, matching the order used by Write.
			base.Read(stream);
			CategoryId = stream.DeserializeInt("CategoryId");
			LevelId = stream.DeserializeInt("LevelId");
			// Enums are stored as ints and cast back with no range check, so an unknown stored
			// number becomes an enum value with no name.
			State = (GameState)stream.DeserializeInt("State");
			PlayMode = (GamePlayMode)stream.DeserializeInt("PlayMode");
			MoveCount = stream.DeserializeInt("MoveCount");
			HintCount = stream.DeserializeInt("HintCount");
			LimitType = (LimitType)stream.DeserializeInt("LimitType");
			nLimit = stream.DeserializeInt("nLimit");
			// On a shallow stream Board is neither read nor cleared, so the current board stays in
			// place.
			if (stream.DeepSerialize)
			{
				Board = stream.DeserializeObject<GameBoardBaseViewModel>("Board");
			}
		}

		public override void Write(ISerializerStream stream)
		{
			// Key names and order must stay matched with Read. A key added here but not there is
			// written and never loaded back.
			base.Write(stream);
			stream.SerializeInt("CategoryId", CategoryId);
			stream.SerializeInt("LevelId", LevelId);
			stream.SerializeInt("State", (int)State);
			stream.SerializeInt("PlayMode", (int)PlayMode);
			stream.SerializeInt("MoveCount", MoveCount);
			stream.SerializeInt("HintCount", HintCount);
			stream.SerializeInt("LimitType", (int)LimitType);
			stream.SerializeInt("nLimit", nLimit);
			if (stream.DeepSerialize)
			{
				stream.SerializeObject("Board", Board);
			}
		}

		/// <summary>
		/// Registers each signal under its name with its argument type, using typeof(void) for
		/// commands that take none. GameRoot_Start takes a GameSaveBase, GR_PlayACateGroup a
		/// CategoryGroup and GameRoot_GameEnd a GameResult.
		/// </summary>
		protected override void FillCommands(List<ViewModelCommandInfo> list)
		{
			base.FillCommands(list);
			list.Add(new ViewModelCommandInfo("GameRoot_Start", GameRoot_Start){ParameterType = typeof(GameSaveBase)});
			list.Add(new ViewModelCommandInfo("GameRoot_Replay", GameRoot_Replay){ParameterType = typeof(void)});
			list.Add(new ViewModelCommandInfo("GameRoot_Clear", GameRoot_Clear){ParameterType = typeof(void)});
			list.Add(new ViewModelCommandInfo("GameRoot_Hint", GameRoot_Hint){ParameterType = typeof(void)});
			list.Add(new ViewModelCommandInfo("GameRoot_Pause", GameRoot_Pause){ParameterType = typeof(void)});
			list.Add(new ViewModelCommandInfo("GameRoot_Resume", GameRoot_Resume){ParameterType = typeof(void)});
			list.Add(new ViewModelCommandInfo("GameRoot_ClearData", GameRoot_ClearData){ParameterType = typeof(void)});
			list.Add(new ViewModelCommandInfo("GameRoot_PlayNext", GameRoot_PlayNext){ParameterType = typeof(void)});
			list.Add(new ViewModelCommandInfo("GameRoot_PlayPrevious", GameRoot_PlayPrevious){ParameterType = typeof(void)});
			list.Add(new ViewModelCommandInfo("GR_PlayACateGroup", GR_PlayACateGroup){ParameterType = typeof(CategoryGroup)});
			list.Add(new ViewModelCommandInfo("GameRoot_GameEnd", GameRoot_GameEnd){ParameterType = typeof(GameResult)});
		}

		/// <summary>
		/// In these flags, the third is set for the three enum properties (State, PlayMode,
		/// LimitType) and no other. The fourth is set for the three computed properties and no
		/// other, and the first is set for Board alone. A new property should follow the same
		/// pattern.
		/// </summary>
		protected override void FillProperties(List<ViewModelPropertyInfo> list)
		{
			base.FillProperties(list);
			list.Add(new ViewModelPropertyInfo(_CategoryIdProperty,false,false,false,false));
			list.Add(new ViewModelPropertyInfo(_LevelIdProperty,false,false,false,false));
			list.Add(new ViewModelPropertyInfo(_StateProperty,false,false,true,false));
			list.Add(new ViewModelPropertyInfo(_PlayModeProperty,false,false,true,false));
			list.Add(new ViewModelPropertyInfo(_TimeCountProperty,false,false,false,false));
			list.Add(new ViewModelPropertyInfo(_MoveCountProperty,false,false,false,false));
			list.Add(new ViewModelPropertyInfo(_HintCountProperty,false,false,false,false));
			list.Add(new ViewModelPropertyInfo(_LevelDescriptorProperty,false,false,false,false));
			list.Add(new ViewModelPropertyInfo(_LimitTypeProperty,false,false,true,false));
			list.Add(new ViewModelPropertyInfo(_nLimitProperty,false,false,false,false));
			list.Add(new ViewModelPropertyInfo(_BoardProperty,true,false,false,false));
			list.Add(new ViewModelPropertyInfo(_SecondsProperty,false,false,false,true));
			list.Add(new ViewModelPropertyInfo(_TimeProgressFillAmountProperty,false,false,false,true));
			list.Add(new ViewModelPropertyInfo(_nStarAcquiredProperty,false,false,false,true));
		}

		/// <summary>
		/// Seconds is recomputed when any of these three changes. MoveCount is left out because
		/// ComputeSeconds never reads it.
		/// </summary>
		public virtual IEnumerable<IObservableProperty> GetSecondsDependents()
		{
			yield return TimeCountProperty;
			yield return LimitTypeProperty;
			yield return nLimitProperty;
			yield break;
		}

		public virtual IEnumerable<IObservableProperty> GetTimeProgressFillAmountDependents()
		{
			yield return TimeCountProperty;
			yield return LimitTypeProperty;
			yield return nLimitProperty;
			yield break;
		}

		/// <summary>
		/// MoveCount is included here because under a limit that is not time-based, the star count
		/// is measured in moves.
		/// </summary>
		public virtual IEnumerable<IObservableProperty> GetnStarAcquiredDependents()
		{
			yield return TimeCountProperty;
			yield return MoveCountProperty;
			yield return LimitTypeProperty;
			yield return nLimitProperty;
			yield break;
		}

		public virtual void ResetSeconds()
		{
			// DisposeWith ties the new subscription to the view model's own disposal. Disposing
			// the old one first stops a second call from leaving two computations writing Seconds.
			if (_SecondsDisposable != null) _SecondsDisposable.Dispose();
			_SecondsDisposable = _SecondsProperty.ToComputed(ComputeSeconds, GetSecondsDependents().ToArray())
				.DisposeWith(this);
		}

		public virtual void ResetTimeProgressFillAmount()
		{
			// Same dispose-then-rewire step as ResetSeconds, for the fill amount.
			if (_TimeProgressFillAmountDisposable != null) _TimeProgressFillAmountDisposable.Dispose();
			_TimeProgressFillAmountDisposable = _TimeProgressFillAmountProperty.ToComputed(ComputeTimeProgressFillAmount, GetTimeProgressFillAmountDependents().ToArray())
				.DisposeWith(this);
		}

		public virtual void ResetnStarAcquired()
		{
			// Same dispose-then-rewire step, for the star count.
			if (_nStarAcquiredDisposable != null) _nStarAcquiredDisposable.Dispose();
			_nStarAcquiredDisposable = _nStarAcquiredProperty.ToComputed(ComputenStarAcquired, GetnStarAcquiredDependents().ToArray())
				.DisposeWith(this);
		}

		/// <summary>
		/// Under a time limit, the whole seconds left (nLimit 60 and TimeCount 12.5 give 48, never
		/// below 0); otherwise the whole seconds played.
		/// </summary>
		public virtual int ComputeSeconds()
		{
			// The ceiling rounds a partial second up: with nLimit 60 and TimeCount 59.2, 0.8 is
			// left and the result is 1. Past the limit, at TimeCount 61.3, the ceiling gives -1
			// and Max clamps it to 0.
			if (LimitType == LimitType.Time)
			{
				return Math.Max(0, (int)Math.Ceiling(nLimit - TimeCount));
			}
			// Without a time limit the value is elapsed time rounded down, so a TimeCount of 12.9
			// gives 12.
			return (int)Math.Floor(TimeCount);
		}

		/// <summary>
		/// The share of the time limit still left, from 1 at the start down to 0; 1 without a time
		/// limit.
		/// </summary>
		public virtual float ComputeTimeProgressFillAmount()
		{
			// The nLimit > 0 check keeps the division from running on a zero limit. TimeCount is a
			// float, so the division is not integer division. For example, nLimit 60 and TimeCount
			// 15 give 1 - 0.25 = 0.75.
			if (LimitType == LimitType.Time && nLimit > 0)
			{
				// The clamps keep the result in 0 to 1: TimeCount above nLimit gives 0, and a
				// negative TimeCount gives 1.
				return Math.Max(0f, Math.Min(1f, 1f - TimeCount / nLimit));
			}
			return 1f;
		}

		/// <summary>
		/// Stars for the round so far: 3 without a limit; under a time or move limit 3 while at
		/// least half of it is left, 2 while at least a quarter is left, else 1.
		/// </summary>
		public virtual int ComputenStarAcquired()
		{
			// A limit of zero or below is treated as no limit, which also keeps the division below
			// from running on zero.
			if (LimitType == LimitType.None || nLimit <= 0)
			{
				return 3;
			}
			// Any LimitType other than None and Time counts moves instead of time.
			float used = LimitType == LimitType.Time ? TimeCount : MoveCount;
			// For example, with nLimit 20: MoveCount 10 gives left 0.5 and 3 stars, 12 gives 0.4
			// and 2 stars, and 16 gives 0.2 and 1 star. Past the limit, left goes negative, which
			// still gives 1.
			float left = 1f - used / nLimit;
			if (left >= 0.5f)
			{
				return 3;
			}
			if (left >= 0.25f)
			{
				return 2;
			}
			return 1;
		}
	}

	/// <summary>
	/// Adds no members of its own. Every behavior comes from GameRootBaseViewModelBase, whose
	/// virtual members can be overridden here.
	/// </summary>
	public class GameRootBaseViewModel : GameRootBaseViewModelBase
	{
		public GameRootBaseViewModel(IEventAggregator aggregator) : base(aggregator)
		{
		}
	}
}
