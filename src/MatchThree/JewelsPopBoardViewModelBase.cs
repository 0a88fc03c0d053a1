/*
 * Declares the board view model's reactive state and commands. Board size, selected item, hint
 * step and hint are observable properties, and items, moves and tiles are collections. Three
 * command signals go with them. Bind creates every property, collection and signal, so all
 * accessors return null until it runs. Read and Write always persist size and hint step, and
 * persist the selected item, hint, items and tiles only for deep streams. Moves is never
 * serialized. FillCommands and FillProperties add these members to the framework's command and
 * property lists.
 */
using System.Collections.Generic;
using UniRx;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;
using UnityEngine;


namespace MatchThree
{
	public class JewelsPopBoardViewModelBase : GameBoardBaseViewModel
	{ 
		/// <summary>
		/// Backing fields stay null until Bind. The value wrappers such as BoardSize dereference
		/// them without a check.
		/// </summary>
		private P<Vector2> _BoardSizeProperty;
		private P<JewelsPopItemViewModel> _CurrentItemProperty;
		private P<int> _HintStepProperty;
		private P<JewelsPopHintViewModel> _HintProperty;
		private ModelCollection<JewelsPopItemViewModel> _Items;
		private ModelCollection<JewelsPopMove> _Moves;
		private ModelCollection<JewelsPopItemTileViewModel> _Tiles;
		private Signal<JP_ClickOnCommand> _JP_ClickOn;
		private Signal<JP_DoUndoCommand> _JP_DoUndo;
		private Signal<JP_UpdateBoardCommand> _JP_UpdateBoard;
		
		public JewelsPopBoardViewModelBase(IEventAggregator aggregator) : base(aggregator) { }
		
		/// <summary>
		/// The setters replace the whole observable object rather than its value. The value itself
		/// changes through the plain wrappers further down.
		/// </summary>
		public virtual P<Vector2> BoardSizeProperty
		{
		    get { return _BoardSizeProperty; }
		    set { _BoardSizeProperty = value; }
		}
		
		public virtual P<JewelsPopItemViewModel> CurrentItemProperty
		{
		    get { return _CurrentItemProperty; }
		    set { _CurrentItemProperty = value; }
		}
		
		public virtual P<int> HintStepProperty
		{
		    get { return _HintStepProperty; }
		    set { _HintStepProperty = value; }
		}
		
		public virtual P<JewelsPopHintViewModel> HintProperty
		{
		    get { return _HintProperty; }
		    set { _HintProperty = value; }
		}
		
		public virtual Vector2 BoardSize
		{
		    get
		    {
		        return BoardSizeProperty.Value;
		    }
		    set
		    {
		        BoardSizeProperty.Value = value;
		    }
		}
		
		public virtual JewelsPopItemViewModel CurrentItem
		{
		    get
		    {
		        return CurrentItemProperty.Value;
		    }
		    set
		    {
		        CurrentItemProperty.Value = value;
		    }
		}
		
		public virtual int HintStep
		{
		    get
		    {
		        return HintStepProperty.Value;
		    }
		    set
		    {
		        HintStepProperty.Value = value;
		    }
		}
		
		public virtual JewelsPopHintViewModel Hint
		{
		    get
		    {
		        return HintProperty.Value;
		    }
		    set
		    {
		        HintProperty.Value = value;
		    }
		}
		
		public virtual ModelCollection<JewelsPopItemViewModel> Items
		{
		    get { return _Items; }
		    set { _Items = value; }
		}
		
		public virtual ModelCollection<JewelsPopMove> Moves
		{
		    get { return _Moves; }
		    set { _Moves = value; }
		}
		
		public virtual ModelCollection<JewelsPopItemTileViewModel> Tiles
		{
		    get { return _Tiles; }
		    set { _Tiles = value; }
		}
		
		public virtual Signal<JP_ClickOnCommand> JP_ClickOn
		{
		    get { return _JP_ClickOn; }
		    set { _JP_ClickOn = value; }
		}
		
		public virtual Signal<JP_DoUndoCommand> JP_DoUndo
		{
		    get { return _JP_DoUndo; }
		    set { _JP_DoUndo = value; }
		}
		
		public virtual Signal<JP_UpdateBoardCommand> JP_UpdateBoard
		{
		    get { return _JP_UpdateBoard; }
		    set { _JP_UpdateBoard = value; }
		}
		
		public override void Bind()
		{
			base.Bind();
			// Each signal is created with this view model as owner. The Execute methods below wrap
			// their argument in a new command and push it with OnNext.
			JP_ClickOn = new Signal<JP_ClickOnCommand>(this);
			JP_DoUndo = new Signal<JP_DoUndoCommand>(this);
			JP_UpdateBoard = new Signal<JP_UpdateBoardCommand>(this);
			// These names are the same keys used by Read and Write.
			_BoardSizeProperty = new P<Vector2>(this, "BoardSize");
			_CurrentItemProperty = new P<JewelsPopItemViewModel>(this, "CurrentItem");
			_HintStepProperty = new P<int>(this, "HintStep");
			_HintProperty = new P<JewelsPopHintViewModel>(this, "Hint");
			_Items = new ModelCollection<JewelsPopItemViewModel>(this, "Items");
			_Moves = new ModelCollection<JewelsPopMove>(this, "Moves");
			_Tiles = new ModelCollection<JewelsPopItemTileViewModel>(this, "Tiles");
		}
		
		/// <summary>
		/// Only click carries an argument, a Point. Undo and update send empty commands.
		/// </summary>
		public virtual void ExecuteJP_ClickOn(Point argument)
		{
			JP_ClickOn.OnNext(new JP_ClickOnCommand()
			{ Argument = argument});
		}
		
		public virtual void ExecuteJP_DoUndo()
		{
			JP_DoUndo.OnNext(new JP_DoUndoCommand());
		}
		
		public virtual void ExecuteJP_UpdateBoard()
		{
			JP_UpdateBoard.OnNext(new JP_UpdateBoardCommand());
		}
		
		/// <summary>
		/// Each key and its DeepSerialize condition match Write, so a stream written there reads
		/// back here. On shallow streams only BoardSize and HintStep change, and the other members
		/// keep their current values.
		/// </summary>
		public override void Read(ISerializerStream stream)
		{
			base.Read(stream);
			BoardSize = stream.DeserializeVector2("BoardSize");
			if (stream.DeepSerialize)
			{
				CurrentItem = stream.DeserializeObject<JewelsPopItemViewModel>("CurrentItem");
			}
			HintStep = stream.DeserializeInt("HintStep");
			if (stream.DeepSerialize)
			{
				Hint = stream.DeserializeObject<JewelsPopHintViewModel>("Hint");
			}
			if (stream.DeepSerialize)
			{
				// Clearing first makes a deep read replace the items instead of appending to the
				// existing ones.
				Items.Clear();
				Items.AddRange(stream.DeserializeObjectArray<JewelsPopItemViewModel>("Items"));
			}
			if (stream.DeepSerialize)
			{
				Tiles.Clear();
				Tiles.AddRange(stream.DeserializeObjectArray<JewelsPopItemTileViewModel>("Tiles"));
			}

		}
		
		/// <summary>
		/// Moves is never written, so moves made so far are not kept by this serialization.
		/// </summary>
		public override void Write(ISerializerStream stream)
		{
			base.Write(stream);
			stream.SerializeVector2("BoardSize", BoardSize);
			if (stream.DeepSerialize)
			{
				stream.SerializeObject("CurrentItem", CurrentItem);
			}
			stream.SerializeInt("HintStep", HintStep);
			if (stream.DeepSerialize)
			{
				stream.SerializeObject("Hint", Hint);
			}
			if (stream.DeepSerialize)
			{
				stream.SerializeArray<JewelsPopItemViewModel>("Items", Items);
			}
			if (stream.DeepSerialize)
			{
				stream.SerializeArray<JewelsPopItemTileViewModel>("Tiles", Tiles);
			}

		}
		
		/// <summary>
		/// ParameterType typeof(void) marks the two commands that take no argument. JP_ClickOn is
		/// listed with Point.
		/// </summary>
		protected override void FillCommands(List<ViewModelCommandInfo> list)
		{
			base.FillCommands(list);
			list.Add(new ViewModelCommandInfo("JP_ClickOn", JP_ClickOn){ParameterType = typeof(Point)});
			list.Add(new ViewModelCommandInfo("JP_DoUndo", JP_DoUndo){ParameterType = typeof(void)});
			list.Add(new ViewModelCommandInfo("JP_UpdateBoard", JP_UpdateBoard){ParameterType = typeof(void)});
		}
		
		/// <summary>
		/// The first flag is true exactly for CurrentItem, Hint, Items and Tiles, the members
		/// holding view models. The second flag is true exactly for the three collections.
		/// </summary>
		protected override void FillProperties(List<ViewModelPropertyInfo> list)
		{
			base.FillProperties(list);
			list.Add(new ViewModelPropertyInfo(_BoardSizeProperty,false,false,false,false));
			list.Add(new ViewModelPropertyInfo(_CurrentItemProperty,true,false,false,false));
			list.Add(new ViewModelPropertyInfo(_HintStepProperty,false,false,false,false));
			list.Add(new ViewModelPropertyInfo(_HintProperty,true,false,false,false));
			list.Add(new ViewModelPropertyInfo(_Items,true,true,false,false));
			list.Add(new ViewModelPropertyInfo(_Moves,false,true,false,false));
			list.Add(new ViewModelPropertyInfo(_Tiles,true,true,false,false));
		}
	}
	
	
}
