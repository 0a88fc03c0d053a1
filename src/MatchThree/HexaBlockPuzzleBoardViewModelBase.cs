/*
 * Declares the observable state of the puzzle board view model: single-value properties held in
 * uFrame P wrappers, collections held in ModelCollection, and six command signals. Bind creates
 * every one of these objects, so reading a property, collection or signal before Bind returns
 * null, and the value accessors then throw. Each Execute method pushes a fresh command object into
 * its signal. Read and Write store BoardSize and CurrentSkill on every pass, and store the view
 * model references and collections only when the stream's DeepSerialize flag is true. FillCommands
 * and FillProperties report the same members to the framework as metadata.
 */
using System.Collections.Generic;

namespace MatchThree
{

    /// <summary>
    /// Base class for the pooling and board logic in HexaBlockPuzzleBoardViewModel, which reads
    /// Tiles, HintTiles, Moves and HintMap from here.
    /// </summary>
    public class HexaBlockPuzzleBoardViewModelBase : GameBoardBaseViewModel
    {
        /// <summary>
        /// Backing P wrappers for the single-value properties. Each stays null until Bind assigns
        /// it with the same name string that Read and Write use as its key.
        /// </summary>
        private uFrame.MVVM.P<UnityEngine.Vector2> _BoardSizeProperty;
        private uFrame.MVVM.P<HexaBlockItemViewModel> _DraggingItemProperty;
        private uFrame.MVVM.P<HexaSkillEnum> _CurrentSkillProperty;
        private uFrame.MVVM.P<int[,]> _HintMapProperty;
        private uFrame.MVVM.P<HexaBlockItemViewModel> _DragItemShadowProperty;
        /// <summary>
        /// Backing collections, also null until Bind. The derived class's pools append to these,
        /// and Read replaces their contents when it deserializes deeply.
        /// </summary>
        private uFrame.MVVM.ModelCollection<HexaBlockTileViewModel> _Tiles;
        private uFrame.MVVM.ModelCollection<HexaBlockItemViewModel> _Items;
        private uFrame.MVVM.ModelCollection<HexaBlockTileViewModel> _HintTiles;
        private uFrame.MVVM.ModelCollection<HexaBlockTileViewModel> _BgTiles;
        /// <summary>
        /// Moves is created in Bind and read by UpdateBoard, but neither Read nor Write stores it,
        /// so its contents are not carried across serialization.
        /// </summary>
        private uFrame.MVVM.ModelCollection<HexaBlockPuzzleMove> _Moves;
        private uFrame.MVVM.ModelCollection<HexaBlockTileViewModel> _ShadowTiles;
        private uFrame.MVVM.ModelCollection<HexaItemSlotViewModel> _Slots;
        private uFrame.MVVM.ModelCollection<HexaBlockTileViewModel> _SpawnBgTiles;
        private uFrame.MVVM.ModelCollection<HexaBlockTileViewModel> _BgTiles2;
        private uFrame.MVVM.ModelCollection<HexaBlockTileViewModel> _BgTiles3;
        
        /// <summary>
        /// Command signals, created in Bind. Each Execute method below sends one command object
        /// through the matching signal.
        /// </summary>
        private uFrame.MVVM.Signal<HB_SpawnCommand> _HB_Spawn;
        
        private uFrame.MVVM.Signal<HB_DragOnCommand> _HB_DragOn;
        
        private uFrame.MVVM.Signal<HB_PlaceOnCommand> _HB_PlaceOn;
        
        private uFrame.MVVM.Signal<HB_TestCommand> _HB_Test;
        
        private uFrame.MVVM.Signal<HB_UndoCommand> _HB_Undo;
        
        private uFrame.MVVM.Signal<HB_WaitToHintCommand> _HB_WaitToHint;
        
        /// <summary>
        /// The aggregator goes straight to GameBoardBaseViewModel; no members are created here,
        /// which is why Bind has to run before any property is used.
        /// </summary>
        public HexaBlockPuzzleBoardViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
            
        }
        
        /// <summary>
        /// Setting this replaces the wrapper object itself rather than its value, so anything still
        /// holding the earlier wrapper keeps reading the earlier one.
        /// </summary>
        public virtual uFrame.MVVM.P<UnityEngine.Vector2> BoardSizeProperty
        {
            get
            {
                return this._BoardSizeProperty;
            }
            set
            {
                this._BoardSizeProperty = value;
            }
        }
        
        /// <summary>
        /// Wrapper for the item being dragged; it is stored by Write and restored by Read only on
        /// deep serialization.
        /// </summary>
        public virtual uFrame.MVVM.P<HexaBlockItemViewModel> DraggingItemProperty
        {
            get
            {
                return this._DraggingItemProperty;
            }
            set
            {
                this._DraggingItemProperty = value;
            }
        }
        
        /// <summary>
        /// Wrapper for the enum value that Write stores as an int on every pass.
        /// </summary>
        public virtual uFrame.MVVM.P<HexaSkillEnum> CurrentSkillProperty
        {
            get
            {
                return this._CurrentSkillProperty;
            }
            set
            {
                this._CurrentSkillProperty = value;
            }
        }
        
        /// <summary>
        /// Wrapper for the hint grid. The array is held by reference, and neither Read nor Write
        /// stores it.
        /// </summary>
        public virtual uFrame.MVVM.P<int[,]> HintMapProperty
        {
            get
            {
                return this._HintMapProperty;
            }
            set
            {
                this._HintMapProperty = value;
            }
        }
        
        /// <summary>
        /// Wrapper for the drag shadow item; like DraggingItem, it is serialized only when
        /// DeepSerialize is true.
        /// </summary>
        public virtual uFrame.MVVM.P<HexaBlockItemViewModel> DragItemShadowProperty
        {
            get
            {
                return this._DragItemShadowProperty;
            }
            set
            {
                this._DragItemShadowProperty = value;
            }
        }
        
        /// <summary>
        /// Value accessor that reads and writes through BoardSizeProperty, so it throws a
        /// NullReferenceException if used before Bind.
        /// </summary>
        public virtual UnityEngine.Vector2 BoardSize
        {
            get
            {
                return this.BoardSizeProperty.Value;
            }
            set
            {
                this.BoardSizeProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Value accessor over DraggingItemProperty; a null value is allowed and simply means the
        /// wrapper holds no item.
        /// </summary>
        public virtual HexaBlockItemViewModel DraggingItem
        {
            get
            {
                return this.DraggingItemProperty.Value;
            }
            set
            {
                this.DraggingItemProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Value accessor over CurrentSkillProperty. Read casts the stored int back into
        /// HexaSkillEnum through this setter.
        /// </summary>
        public virtual HexaSkillEnum CurrentSkill
        {
            get
            {
                return this.CurrentSkillProperty.Value;
            }
            set
            {
                this.CurrentSkillProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Value accessor for the grid that UpdateHint scans; its first dimension is used as i and
        /// its second as j when placing hint tiles.
        /// </summary>
        public virtual int[,] HintMap
        {
            get
            {
                return this.HintMapProperty.Value;
            }
            set
            {
                this.HintMapProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Value accessor over DragItemShadowProperty, with the same deep-only serialization as
        /// DraggingItem.
        /// </summary>
        public virtual HexaBlockItemViewModel DragItemShadow
        {
            get
            {
                return this.DragItemShadowProperty.Value;
            }
            set
            {
                this.DragItemShadowProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Pool of board tiles. GetATile appends to it, and GetValueMap reads only the active
        /// entries.
        /// </summary>
        public virtual uFrame.MVVM.ModelCollection<HexaBlockTileViewModel> Tiles
        {
            get
            {
                return this._Tiles;
            }
            set
            {
                this._Tiles = value;
            }
        }
        
        /// <summary>
        /// Pool of block items that GetAnItem draws from and grows.
        /// </summary>
        public virtual uFrame.MVVM.ModelCollection<HexaBlockItemViewModel> Items
        {
            get
            {
                return this._Items;
            }
            set
            {
                this._Items = value;
            }
        }
        
        /// <summary>
        /// Pool of hint tiles that UpdateHint deactivates in full and then refills.
        /// </summary>
        public virtual uFrame.MVVM.ModelCollection<HexaBlockTileViewModel> HintTiles
        {
            get
            {
                return this._HintTiles;
            }
            set
            {
                this._HintTiles = value;
            }
        }
        
        /// <summary>
        /// First of three background tile pools, each with its own GetABgTile accessor in the
        /// derived class.
        /// </summary>
        public virtual uFrame.MVVM.ModelCollection<HexaBlockTileViewModel> BgTiles
        {
            get
            {
                return this._BgTiles;
            }
            set
            {
                this._BgTiles = value;
            }
        }
        
        /// <summary>
        /// Setting this swaps the collection object itself, so UpdateBoard reads whichever
        /// collection is assigned at the time it runs.
        /// </summary>
        public virtual uFrame.MVVM.ModelCollection<HexaBlockPuzzleMove> Moves
        {
            get
            {
                return this._Moves;
            }
            set
            {
                this._Moves = value;
            }
        }
        
        /// <summary>
        /// Pool of shadow tiles drawn from by GetAShadowTiles.
        /// </summary>
        public virtual uFrame.MVVM.ModelCollection<HexaBlockTileViewModel> ShadowTiles
        {
            get
            {
                return this._ShadowTiles;
            }
            set
            {
                this._ShadowTiles = value;
            }
        }
        
        /// <summary>
        /// Pool of item slots drawn from by GetAnSlot.
        /// </summary>
        public virtual uFrame.MVVM.ModelCollection<HexaItemSlotViewModel> Slots
        {
            get
            {
                return this._Slots;
            }
            set
            {
                this._Slots = value;
            }
        }
        
        /// <summary>
        /// Created, serialized and registered like the other tile collections, but no pooling
        /// method in the derived class draws from it.
        /// </summary>
        public virtual uFrame.MVVM.ModelCollection<HexaBlockTileViewModel> SpawnBgTiles
        {
            get
            {
                return this._SpawnBgTiles;
            }
            set
            {
                this._SpawnBgTiles = value;
            }
        }
        
        public virtual uFrame.MVVM.ModelCollection<HexaBlockTileViewModel> BgTiles2
        {
            get
            {
                return this._BgTiles2;
            }
            set
            {
                this._BgTiles2 = value;
            }
        }
        
        public virtual uFrame.MVVM.ModelCollection<HexaBlockTileViewModel> BgTiles3
        {
            get
            {
                return this._BgTiles3;
            }
            set
            {
                this._BgTiles3 = value;
            }
        }
        
        /// <summary>
        /// Signals are replaced wholesale by Bind, so subscriptions made before Bind are attached
        /// to objects that Bind discards.
        /// </summary>
        public virtual uFrame.MVVM.Signal<HB_SpawnCommand> HB_Spawn
        {
            get
            {
                return this._HB_Spawn;
            }
            set
            {
                this._HB_Spawn = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<HB_DragOnCommand> HB_DragOn
        {
            get
            {
                return this._HB_DragOn;
            }
            set
            {
                this._HB_DragOn = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<HB_PlaceOnCommand> HB_PlaceOn
        {
            get
            {
                return this._HB_PlaceOn;
            }
            set
            {
                this._HB_PlaceOn = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<HB_TestCommand> HB_Test
        {
            get
            {
                return this._HB_Test;
            }
            set
            {
                this._HB_Test = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<HB_UndoCommand> HB_Undo
        {
            get
            {
                return this._HB_Undo;
            }
            set
            {
                this._HB_Undo = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<HB_WaitToHintCommand> HB_WaitToHint
        {
            get
            {
                return this._HB_WaitToHint;
            }
            set
            {
                this._HB_WaitToHint = value;
            }
        }
        
        /// <summary>
        /// Calls base.Bind first so the inherited members exist, then creates the signals, the
        /// property wrappers and the collections. Calling Bind again replaces every one of these
        /// objects with an empty or default one.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this.HB_Spawn = new uFrame.MVVM.Signal<HB_SpawnCommand>(this);
            this.HB_DragOn = new uFrame.MVVM.Signal<HB_DragOnCommand>(this);
            this.HB_PlaceOn = new uFrame.MVVM.Signal<HB_PlaceOnCommand>(this);
            this.HB_Test = new uFrame.MVVM.Signal<HB_TestCommand>(this);
            this.HB_Undo = new uFrame.MVVM.Signal<HB_UndoCommand>(this);
            this.HB_WaitToHint = new uFrame.MVVM.Signal<HB_WaitToHintCommand>(this);
            // Name strings given here match the keys used by Read and Write, for example
            // "BoardSize" in both places.
            this._BoardSizeProperty = new uFrame.MVVM.P<UnityEngine.Vector2>(this, "BoardSize");
            this._DraggingItemProperty = new uFrame.MVVM.P<HexaBlockItemViewModel>(this, "DraggingItem");
            this._CurrentSkillProperty = new uFrame.MVVM.P<HexaSkillEnum>(this, "CurrentSkill");
            this._HintMapProperty = new uFrame.MVVM.P<int[,]>(this, "HintMap");
            this._DragItemShadowProperty = new uFrame.MVVM.P<HexaBlockItemViewModel>(this, "DragItemShadow");
            // Collections start empty; they are filled later by the pooling methods or by Read.
            this._Tiles = new uFrame.MVVM.ModelCollection<HexaBlockTileViewModel>(this, "Tiles");
            this._Items = new uFrame.MVVM.ModelCollection<HexaBlockItemViewModel>(this, "Items");
            this._HintTiles = new uFrame.MVVM.ModelCollection<HexaBlockTileViewModel>(this, "HintTiles");
            this._BgTiles = new uFrame.MVVM.ModelCollection<HexaBlockTileViewModel>(this, "BgTiles");
            this._Moves = new uFrame.MVVM.ModelCollection<HexaBlockPuzzleMove>(this, "Moves");
            this._ShadowTiles = new uFrame.MVVM.ModelCollection<HexaBlockTileViewModel>(this, "ShadowTiles");
            this._Slots = new uFrame.MVVM.ModelCollection<HexaItemSlotViewModel>(this, "Slots");
            this._SpawnBgTiles = new uFrame.MVVM.ModelCollection<HexaBlockTileViewModel>(this, "SpawnBgTiles");
            this._BgTiles2 = new uFrame.MVVM.ModelCollection<HexaBlockTileViewModel>(this, "BgTiles2");
            this._BgTiles3 = new uFrame.MVVM.ModelCollection<HexaBlockTileViewModel>(this, "BgTiles3");
        }
        
        /// <summary>
        /// Sends a new HB_SpawnCommand with no argument through HB_Spawn.
        /// </summary>
        public virtual void ExecuteHB_Spawn()
        {
            this.HB_Spawn.OnNext(new HB_SpawnCommand());
        }
        
        /// <summary>
        /// Wraps the point in a new HB_DragOnCommand as its Argument, so each subscriber receives
        /// the point inside the command.
        /// </summary>
        public virtual void ExecuteHB_DragOn(Point argument)
        {
            this.HB_DragOn.OnNext(new HB_DragOnCommand() {
                        Argument = argument});
        }
        
        /// <summary>
        /// Same as ExecuteHB_DragOn, but through the HB_PlaceOn signal.
        /// </summary>
        public virtual void ExecuteHB_PlaceOn(Point argument)
        {
            this.HB_PlaceOn.OnNext(new HB_PlaceOnCommand() {
                        Argument = argument});
        }
        
        /// <summary>
        /// Sends a new argument-free test command through HB_Test.
        /// </summary>
        public virtual void ExecuteHB_Test()
        {
            this.HB_Test.OnNext(new HB_TestCommand());
        }
        
        /// <summary>
        /// Sends a new argument-free undo command through HB_Undo.
        /// </summary>
        public virtual void ExecuteHB_Undo()
        {
            this.HB_Undo.OnNext(new HB_UndoCommand());
        }
        
        /// <summary>
        /// Sends a new argument-free command through HB_WaitToHint.
        /// </summary>
        public virtual void ExecuteHB_WaitToHint()
        {
            this.HB_WaitToHint.OnNext(new HB_WaitToHintCommand());
        }
        
        /// <summary>
        /// Mirrors Write, using the same keys in the same order. It assigns through the properties,
        /// so Bind must already have run.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // BoardSize and CurrentSkill are read on every pass, whatever the DeepSerialize
            // setting.
            this.BoardSize = stream.DeserializeVector2("BoardSize");
            if ((stream.DeepSerialize == true))
            {
                this.DraggingItem = stream.DeserializeObject<HexaBlockItemViewModel>("DraggingItem");
            }
            // The enum is stored as its underlying int. For example, a stored value of 2 becomes
            // the HexaSkillEnum member whose value is 2.
            this.CurrentSkill = ((HexaSkillEnum)(stream.DeserializeInt("CurrentSkill")));
            if ((stream.DeepSerialize == true))
            {
                this.DragItemShadow = stream.DeserializeObject<HexaBlockItemViewModel>("DragItemShadow");
            }
            if ((stream.DeepSerialize == true))
            {
                // Clearing first means the collection ends up holding only the deserialized
                // entries; any pooled tiles it held before are dropped from it.
                this.Tiles.Clear();
                this.Tiles.AddRange(stream.DeserializeObjectArray<HexaBlockTileViewModel>("Tiles"));
            }
            if ((stream.DeepSerialize == true))
            {
                this.Items.Clear();
                this.Items.AddRange(stream.DeserializeObjectArray<HexaBlockItemViewModel>("Items"));
            }
            if ((stream.DeepSerialize == true))
            {
                this.HintTiles.Clear();
                this.HintTiles.AddRange(stream.DeserializeObjectArray<HexaBlockTileViewModel>("HintTiles"));
            }
            if ((stream.DeepSerialize == true))
            {
                this.BgTiles.Clear();
                this.BgTiles.AddRange(stream.DeserializeObjectArray<HexaBlockTileViewModel>("BgTiles"));
            }
            if ((stream.DeepSerialize == true))
            {
                this.ShadowTiles.Clear();
                this.ShadowTiles.AddRange(stream.DeserializeObjectArray<HexaBlockTileViewModel>("ShadowTiles"));
            }
            if ((stream.DeepSerialize == true))
            {
                this.Slots.Clear();
                this.Slots.AddRange(stream.DeserializeObjectArray<HexaItemSlotViewModel>("Slots"));
            }
            if ((stream.DeepSerialize == true))
            {
                this.SpawnBgTiles.Clear();
                this.SpawnBgTiles.AddRange(stream.DeserializeObjectArray<HexaBlockTileViewModel>("SpawnBgTiles"));
            }
            if ((stream.DeepSerialize == true))
            {
                this.BgTiles2.Clear();
                this.BgTiles2.AddRange(stream.DeserializeObjectArray<HexaBlockTileViewModel>("BgTiles2"));
            }
            if ((stream.DeepSerialize == true))
            {
                this.BgTiles3.Clear();
                this.BgTiles3.AddRange(stream.DeserializeObjectArray<HexaBlockTileViewModel>("BgTiles3"));
            }
        }
        
        /// <summary>
        /// Writes the base state first, then BoardSize and CurrentSkill on every pass. View model
        /// references and collections are written only when DeepSerialize is true, matching the
        /// checks in Read.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeVector2("BoardSize", this.BoardSize);
            if ((stream.DeepSerialize == true))
            {
                stream.SerializeObject("DraggingItem", this.DraggingItem);
            }
            // The cast to int matches the DeserializeInt call in Read.
            stream.SerializeInt("CurrentSkill", ((int)(this.CurrentSkill)));
            if ((stream.DeepSerialize == true))
            {
                stream.SerializeObject("DragItemShadow", this.DragItemShadow);
            }
            // Each collection gets its own DeepSerialize check, in the same order that Read uses
            // to restore them.
            if ((stream.DeepSerialize == true))
            {
                stream.SerializeArray<HexaBlockTileViewModel>("Tiles", this.Tiles);
            }
            if ((stream.DeepSerialize == true))
            {
                stream.SerializeArray<HexaBlockItemViewModel>("Items", this.Items);
            }
            if ((stream.DeepSerialize == true))
            {
                stream.SerializeArray<HexaBlockTileViewModel>("HintTiles", this.HintTiles);
            }
            if ((stream.DeepSerialize == true))
            {
                stream.SerializeArray<HexaBlockTileViewModel>("BgTiles", this.BgTiles);
            }
            if ((stream.DeepSerialize == true))
            {
                stream.SerializeArray<HexaBlockTileViewModel>("ShadowTiles", this.ShadowTiles);
            }
            if ((stream.DeepSerialize == true))
            {
                stream.SerializeArray<HexaItemSlotViewModel>("Slots", this.Slots);
            }
            if ((stream.DeepSerialize == true))
            {
                stream.SerializeArray<HexaBlockTileViewModel>("SpawnBgTiles", this.SpawnBgTiles);
            }
            if ((stream.DeepSerialize == true))
            {
                stream.SerializeArray<HexaBlockTileViewModel>("BgTiles2", this.BgTiles2);
            }
            if ((stream.DeepSerialize == true))
            {
                stream.SerializeArray<HexaBlockTileViewModel>("BgTiles3", this.BgTiles3);
            }
        }
        
        /// <summary>
        /// Registers each signal under its name together with its parameter type, after the
        /// commands supplied by the base class.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // Commands that carry no argument report typeof(void); HB_DragOn and HB_PlaceOn report
            // Point, matching the Point parameter of their Execute methods.
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("HB_Spawn", this.HB_Spawn) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("HB_DragOn", this.HB_DragOn) {
                        ParameterType = typeof(Point)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("HB_PlaceOn", this.HB_PlaceOn) {
                        ParameterType = typeof(Point)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("HB_Test", this.HB_Test) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("HB_Undo", this.HB_Undo) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("HB_WaitToHint", this.HB_WaitToHint) {
                        ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// Registers every property wrapper and collection after those from the base class.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // The first flag is true exactly for the members that Read and Write handle only under
            // DeepSerialize, so it is false for BoardSize and true for DraggingItem.
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._BoardSizeProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._DraggingItemProperty, true, false, false, false));
            // CurrentSkill is the only member registered with the third flag set to true.
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._CurrentSkillProperty, false, false, true, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._HintMapProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._DragItemShadowProperty, true, false, false, false));
            // Collections are registered with the second flag set to true, while the single-value
            // wrappers above pass false.
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._Tiles, true, true, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._Items, true, true, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._HintTiles, true, true, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._BgTiles, true, true, false, false));
            // Moves is the only collection registered with the first flag set to false, matching
            // its absence from Read and Write.
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._Moves, false, true, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._ShadowTiles, true, true, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._Slots, true, true, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._SpawnBgTiles, true, true, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._BgTiles2, true, true, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._BgTiles3, true, true, false, false));
        }
    }
}
