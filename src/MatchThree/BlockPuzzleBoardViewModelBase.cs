/*
 * Holds the block-puzzle board's reactive state and commands, on top of the shared game board
 * base. Bind must run before any property is used: it builds the four signals, the four
 * single-value properties and the two collections. Until then every wrapper, such as BoardSize,
 * dereferences a null field. Views and controllers push actions through the Execute methods, which
 * wrap their arguments in command objects and emit them on the matching signal. Read and Write
 * persist the state under fixed keys, and FillCommands and FillProperties describe the same
 * members to the framework.
 */
namespace MatchThree
{
	using System.Collections.Generic;
	using uFrame.Kernel;
	using uFrame.MVVM;
	using uFrame.IOC;
	using UnityEngine;

	public class BlockPuzzleBoardViewModelBase : GameBoardBaseViewModel
	{
		public BlockPuzzleBoardViewModelBase (uFrame.Kernel.IEventAggregator aggregator):base(aggregator){}

		/// <summary>
		/// Backing fields stay null until Bind assigns them. The public properties below hand them
		/// out directly, and the plain-value wrappers read and write through their Value.
		/// </summary>
		private uFrame.MVVM.P<UnityEngine.Vector2> _BoardSizeProperty;
		private uFrame.MVVM.P<BlockPuzzleHintViewModel> _HintProperty;
		private uFrame.MVVM.P<BlockPuzzleItemViewModel> _DragItemProperty;
		private uFrame.MVVM.P<BlockPuzzleItemViewModel> _DragItemShadowProperty;
		/// <summary>
		/// Items and Tiles are collections, not single values, so Read replaces their contents
		/// instead of assigning a new instance.
		/// </summary>
		private uFrame.MVVM.ModelCollection<BlockPuzzleItemViewModel> _Items;
		private uFrame.MVVM.ModelCollection<BlockPuzzleTileViewModel> _Tiles;
		private uFrame.MVVM.Signal<BP_SpawnCommand> _BP_Spawn;
		private uFrame.MVVM.Signal<BP_DragOnCommand> _BP_DragOn;
		private uFrame.MVVM.Signal<BP_PlaceOnCommand> _BP_PlaceOn;
		private uFrame.MVVM.Signal<BP_EatCommand> _BP_Eat;

		public virtual uFrame.MVVM.P<UnityEngine.Vector2> BoardSizeProperty
		{
			get { return _BoardSizeProperty;}
			set {_BoardSizeProperty = value;}
		}

		public virtual uFrame.MVVM.P<BlockPuzzleHintViewModel> HintProperty
		{
			get { return _HintProperty;}
			set {_HintProperty = value;}
		}

		public virtual uFrame.MVVM.P<BlockPuzzleItemViewModel> DragItemProperty
		{
			get { return _DragItemProperty;}
			set {_DragItemProperty = value;}
		}

		public virtual uFrame.MVVM.P<BlockPuzzleItemViewModel> DragItemShadowProperty
		{
			get { return _DragItemShadowProperty;}
			set {_DragItemShadowProperty = value;}
		}

		public virtual UnityEngine.Vector2 BoardSize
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

		public virtual BlockPuzzleHintViewModel Hint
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

		public virtual BlockPuzzleItemViewModel DragItem
		{
			get
			{
				return DragItemProperty.Value;
			}
			set
			{
				DragItemProperty.Value = value;
			}

		}

		public virtual BlockPuzzleItemViewModel DragItemShadow
		{
			get
			{
				return DragItemShadowProperty.Value;
			}
			set
			{
				DragItemShadowProperty.Value = value;
			}

		}

		public virtual uFrame.MVVM.ModelCollection<BlockPuzzleItemViewModel> Items
		{
			get { return _Items;}
			set {_Items = value;}
		}

		public virtual uFrame.MVVM.ModelCollection<BlockPuzzleTileViewModel> Tiles
		{
			get { return _Tiles;}
			set {_Tiles = value;}
		}

		public virtual uFrame.MVVM.Signal<BP_SpawnCommand> BP_Spawn
		{
			get { return _BP_Spawn;}
			set {_BP_Spawn = value;}
		}

		public virtual uFrame.MVVM.Signal<BP_DragOnCommand> BP_DragOn
		{
			get { return _BP_DragOn;}
			set {_BP_DragOn = value;}
		}

		public virtual uFrame.MVVM.Signal<BP_PlaceOnCommand> BP_PlaceOn
		{
			get { return _BP_PlaceOn;}
			set {_BP_PlaceOn = value;}
		}

		public virtual uFrame.MVVM.Signal<BP_EatCommand> BP_Eat
		{
			get { return _BP_Eat;}
			set {_BP_Eat = value;}
		}

		/// <summary>
		/// base.Bind runs first, so the inherited board state exists before this level adds its
		/// own. Signals are assigned through their virtual setters. Properties and collections go
		/// straight to the backing fields, so an override of a property setter never sees these
		/// first instances.
		/// </summary>
		public override void Bind ()
		{
			base.Bind();
			this.BP_Spawn = new uFrame.MVVM.Signal<BP_SpawnCommand>(this);
			this.BP_DragOn = new uFrame.MVVM.Signal<BP_DragOnCommand>(this);
			this.BP_PlaceOn = new uFrame.MVVM.Signal<BP_PlaceOnCommand>(this);
			this.BP_Eat = new uFrame.MVVM.Signal<BP_EatCommand>(this);
			_BoardSizeProperty = new uFrame.MVVM.P<UnityEngine.Vector2>(this,"BoardSize");
			_HintProperty = new uFrame.MVVM.P<BlockPuzzleHintViewModel>(this,"Hint");
			_DragItemProperty = new uFrame.MVVM.P<BlockPuzzleItemViewModel>(this,"DragItem");
			_DragItemShadowProperty = new uFrame.MVVM.P<BlockPuzzleItemViewModel>(this,"DragItemShadow");
			_Items = new uFrame.MVVM.ModelCollection<BlockPuzzleItemViewModel>(this,"Items");
			_Tiles = new uFrame.MVVM.ModelCollection<BlockPuzzleTileViewModel>(this,"Tiles");
		}


		/// <summary>
		/// Each call builds a fresh command and emits it on the signal, where subscribers to
		/// BP_Spawn handle it. Spawn and eat carry no data, so FillCommands lists them with a void
		/// parameter type.
		/// </summary>
		public virtual void ExecuteBP_Spawn()
		{
			this.BP_Spawn.OnNext(new BP_SpawnCommand{
			});
		}

		/// <summary>
		/// The Point is copied into the command's Argument. ExecuteBP_PlaceOn follows the same
		/// pattern on its own signal.
		/// </summary>
		public virtual void ExecuteBP_DragOn(Point argument)
		{
			this.BP_DragOn.OnNext(new BP_DragOnCommand{
				Argument = argument,
			});
		}

		public virtual void ExecuteBP_PlaceOn(Point argument)
		{
			this.BP_PlaceOn.OnNext(new BP_PlaceOnCommand{
				Argument = argument,
			});
		}

		public virtual void ExecuteBP_Eat()
		{
			this.BP_Eat.OnNext(new BP_EatCommand{
			});
		}

		/// <summary>
		/// BoardSize is restored at any stream depth. The view-model-valued members and both
		/// collections are restored only when the stream is deep, so a shallow read keeps their
		/// current values. These keys must match the ones Write uses for a round trip to restore
		/// the same members.
		/// </summary>
		public override void Read(ISerializerStream stream)
		{
			base.Read(stream);
			this.BoardSize = stream.DeserializeVector2("BoardSize");
			if (stream.DeepSerialize)
			{
				this.Hint = stream.DeserializeObject<BlockPuzzleHintViewModel>("Hint");
			}
			if (stream.DeepSerialize)
			{
				this.DragItem = stream.DeserializeObject<BlockPuzzleItemViewModel>("DragItem");
			}
			if (stream.DeepSerialize)
			{
				this.DragItemShadow = stream.DeserializeObject<BlockPuzzleItemViewModel>("DragItemShadow");
			}
			if (stream.DeepSerialize)
			{
				// Clearing before AddRange makes the read replace the collection. Without it,
				// reading twice would leave duplicate items.
				this.Items.Clear();
				this.Items.AddRange(stream.DeserializeObjectArray<BlockPuzzleItemViewModel>("Items"));
			}
			if (stream.DeepSerialize)
			{
				this.Tiles.Clear();
				this.Tiles.AddRange(stream.DeserializeObjectArray<BlockPuzzleTileViewModel>("Tiles"));
			}
		}

		/// <summary>
		/// Mirrors Read key for key: BoardSize is written at any depth, and the rest only for deep
		/// streams.
		/// </summary>
		public override void Write(ISerializerStream stream)
		{
			base.Write(stream);
			stream.SerializeVector2("BoardSize", this.BoardSize);
			if (stream.DeepSerialize)
			{
				stream.SerializeObject("Hint", this.Hint);
			}
			if (stream.DeepSerialize)
			{
				stream.SerializeObject("DragItem", this.DragItem);
			}
			if (stream.DeepSerialize)
			{
				stream.SerializeObject("DragItemShadow", this.DragItemShadow);
			}
			if (stream.DeepSerialize)
			{
				stream.SerializeArray<BlockPuzzleItemViewModel>("Items", this.Items);
			}
			if (stream.DeepSerialize)
			{
				stream.SerializeArray<BlockPuzzleTileViewModel>("Tiles", this.Tiles);
			}
		}

		/// <summary>
		/// Registers each command by name with its signal. The Point-carrying commands declare that
		/// type, so callers know what argument to pass.
		/// </summary>
		protected override void FillCommands(List<ViewModelCommandInfo> list)
		{
			base.FillCommands(list);
			list.Add(new ViewModelCommandInfo("BP_Spawn", this.BP_Spawn) { ParameterType = typeof(void) });
			list.Add(new ViewModelCommandInfo("BP_DragOn", this.BP_DragOn) { ParameterType = typeof(Point) });
			list.Add(new ViewModelCommandInfo("BP_PlaceOn", this.BP_PlaceOn) { ParameterType = typeof(Point) });
			list.Add(new ViewModelCommandInfo("BP_Eat", this.BP_Eat) { ParameterType = typeof(void) });
		}

		/// <summary>
		/// BoardSize has every flag false. The four view-model-valued entries set the first flag,
		/// and only the two collections also set the second.
		/// </summary>
		protected override void FillProperties(List<ViewModelPropertyInfo> list)
		{
			base.FillProperties(list);
			list.Add(new ViewModelPropertyInfo(this._BoardSizeProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(this._HintProperty, true, false, false, false));
			list.Add(new ViewModelPropertyInfo(this._DragItemProperty, true, false, false, false));
			list.Add(new ViewModelPropertyInfo(this._DragItemShadowProperty, true, false, false, false));
			list.Add(new ViewModelPropertyInfo(this._Items, true, true, false, false));
			list.Add(new ViewModelPropertyInfo(this._Tiles, true, true, false, false));
		}


	}

}
