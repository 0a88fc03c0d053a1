/*
 * Holds the observable state and commands of one hexagonal block piece for uFrame's MVVM layer: a
 * base class declares the reactive properties, command signals, serialization and reflection
 * lists, and a derived class adds the piece's own logic. Bind has to run before any property,
 * signal or Execute method is used, because every backing field stays null until Bind assigns it.
 * Commands go in through the Execute methods and out to signal subscribers, and state is saved and
 * restored through Write and Read. The derived class hands out tiles from its Tiles collection as
 * a reuse pool and turns the descriptor's hex points into a grid filled with the piece's color.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

namespace MatchThree
{
    /// <summary>
    /// Each state value has a P&lt;T&gt; wrapper with two accessors: the XProperty accessor returns
    /// the wrapper itself, for binding, and the plain accessor reads or writes that wrapper's
    /// Value.
    /// </summary>
    public class HexaBlockItemViewModelBase : uFrame.MVVM.ViewModel
    {
        private uFrame.MVVM.P<bool> _ActiveProperty;
        
        private uFrame.MVVM.P<bool> _DisplayProperty;
        
        private uFrame.MVVM.P<bool> _IsSelectingProperty;
        
        private uFrame.MVVM.P<int> _nRotateProperty;
        
        private uFrame.MVVM.P<bool> _IsDraggingProperty;
        
        private uFrame.MVVM.P<HexaBlockItem> _DescriptorProperty;
        
        private uFrame.MVVM.P<int> _ColorProperty;
        
        private uFrame.MVVM.P<HexaItemSlotViewModel> _SlotProperty;
        
        private uFrame.MVVM.P<HexaPoint> _PointProperty;
        
        private uFrame.MVVM.P<HexaBlockTileViewModel> _RootTileProperty;
        
        private uFrame.MVVM.P<bool> _IsHintingProperty;
        
        private uFrame.MVVM.P<HexaPoint> _SpawnPointProperty;
        
        private uFrame.MVVM.P<uFrame.MVVM.ViewBase> _ViewProperty;
        
        /// <summary>
        /// Holds every tile this piece has been given, inactive ones included, so GetATile can
        /// reuse them instead of creating new ones.
        /// </summary>
        private uFrame.MVVM.ModelCollection<HexaBlockTileViewModel> _Tiles;
        
        /// <summary>
        /// The three signals carry command objects to subscribers. Bind creates them, so they are
        /// null until it has run.
        /// </summary>
        private uFrame.MVVM.Signal<HB_ShowPlaceScoreCommand> _HB_ShowPlaceScore;
        
        private uFrame.MVVM.Signal<HB_RotateCommand> _HB_Rotate;
        
        private uFrame.MVVM.Signal<HB_MoveBackCommand> _HB_MoveBack;
        
        /// <summary>
        /// The constructor only passes the aggregator to the base and creates no wrappers, so the
        /// new object cannot be used until Bind runs.
        /// </summary>
        public HexaBlockItemViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }

        public virtual uFrame.MVVM.P<bool> ActiveProperty
        {
            get
            {
                return this._ActiveProperty;
            }
            set
            {
                this._ActiveProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<bool> DisplayProperty
        {
            get
            {
                return this._DisplayProperty;
            }
            set
            {
                this._DisplayProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<bool> IsSelectingProperty
        {
            get
            {
                return this._IsSelectingProperty;
            }
            set
            {
                this._IsSelectingProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<int> nRotateProperty
        {
            get
            {
                return this._nRotateProperty;
            }
            set
            {
                this._nRotateProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<bool> IsDraggingProperty
        {
            get
            {
                return this._IsDraggingProperty;
            }
            set
            {
                this._IsDraggingProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<HexaBlockItem> DescriptorProperty
        {
            get
            {
                return this._DescriptorProperty;
            }
            set
            {
                this._DescriptorProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<int> ColorProperty
        {
            get
            {
                return this._ColorProperty;
            }
            set
            {
                this._ColorProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<HexaItemSlotViewModel> SlotProperty
        {
            get
            {
                return this._SlotProperty;
            }
            set
            {
                this._SlotProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<HexaPoint> PointProperty
        {
            get
            {
                return this._PointProperty;
            }
            set
            {
                this._PointProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<HexaBlockTileViewModel> RootTileProperty
        {
            get
            {
                return this._RootTileProperty;
            }
            set
            {
                this._RootTileProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<bool> IsHintingProperty
        {
            get
            {
                return this._IsHintingProperty;
            }
            set
            {
                this._IsHintingProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<HexaPoint> SpawnPointProperty
        {
            get
            {
                return this._SpawnPointProperty;
            }
            set
            {
                this._SpawnPointProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<uFrame.MVVM.ViewBase> ViewProperty
        {
            get
            {
                return this._ViewProperty;
            }
            set
            {
                this._ViewProperty = value;
            }
        }

        /// <summary>
        /// The plain accessors from here on read and write P&lt;T&gt;.Value, so every set goes
        /// through the observable wrapper. A null wrapper at this point means Bind has not run yet.
        /// </summary>
        public virtual bool Active
        {
            get
            {
                return this.ActiveProperty.Value;
            }
            set
            {
                this.ActiveProperty.Value = value;
            }
        }

        public virtual bool Display
        {
            get
            {
                return this.DisplayProperty.Value;
            }
            set
            {
                this.DisplayProperty.Value = value;
            }
        }

        public virtual bool IsSelecting
        {
            get
            {
                return this.IsSelectingProperty.Value;
            }
            set
            {
                this.IsSelectingProperty.Value = value;
            }
        }

        public virtual int nRotate
        {
            get
            {
                return this.nRotateProperty.Value;
            }
            set
            {
                this.nRotateProperty.Value = value;
            }
        }

        public virtual bool IsDragging
        {
            get
            {
                return this.IsDraggingProperty.Value;
            }
            set
            {
                this.IsDraggingProperty.Value = value;
            }
        }

        public virtual HexaBlockItem Descriptor
        {
            get
            {
                return this.DescriptorProperty.Value;
            }
            set
            {
                this.DescriptorProperty.Value = value;
            }
        }

        public virtual int Color
        {
            get
            {
                return this.ColorProperty.Value;
            }
            set
            {
                this.ColorProperty.Value = value;
            }
        }

        public virtual HexaItemSlotViewModel Slot
        {
            get
            {
                return this.SlotProperty.Value;
            }
            set
            {
                this.SlotProperty.Value = value;
            }
        }

        public virtual HexaPoint Point
        {
            get
            {
                return this.PointProperty.Value;
            }
            set
            {
                this.PointProperty.Value = value;
            }
        }

        public virtual HexaBlockTileViewModel RootTile
        {
            get
            {
                return this.RootTileProperty.Value;
            }
            set
            {
                this.RootTileProperty.Value = value;
            }
        }

        public virtual bool IsHinting
        {
            get
            {
                return this.IsHintingProperty.Value;
            }
            set
            {
                this.IsHintingProperty.Value = value;
            }
        }

        public virtual HexaPoint SpawnPoint
        {
            get
            {
                return this.SpawnPointProperty.Value;
            }
            set
            {
                this.SpawnPointProperty.Value = value;
            }
        }

        public virtual uFrame.MVVM.ViewBase View
        {
            get
            {
                return this.ViewProperty.Value;
            }
            set
            {
                this.ViewProperty.Value = value;
            }
        }

        /// <summary>
        /// The setter replaces the whole collection object. The instance that Bind created and
        /// FillProperties lists is then no longer the one this accessor returns.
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

        public virtual uFrame.MVVM.Signal<HB_ShowPlaceScoreCommand> HB_ShowPlaceScore
        {
            get
            {
                return this._HB_ShowPlaceScore;
            }
            set
            {
                this._HB_ShowPlaceScore = value;
            }
        }

        public virtual uFrame.MVVM.Signal<HB_RotateCommand> HB_Rotate
        {
            get
            {
                return this._HB_Rotate;
            }
            set
            {
                this._HB_Rotate = value;
            }
        }

        public virtual uFrame.MVVM.Signal<HB_MoveBackCommand> HB_MoveBack
        {
            get
            {
                return this._HB_MoveBack;
            }
            set
            {
                this._HB_MoveBack = value;
            }
        }

        /// <summary>
        /// base.Bind runs first so the inherited state exists before this level adds its own.
        /// Calling Bind a second time would replace every wrapper and signal, and subscribers
        /// attached to the old objects would stop receiving anything.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this.HB_ShowPlaceScore = new uFrame.MVVM.Signal<HB_ShowPlaceScoreCommand>(this);
            this.HB_Rotate = new uFrame.MVVM.Signal<HB_RotateCommand>(this);
            this.HB_MoveBack = new uFrame.MVVM.Signal<HB_MoveBackCommand>(this);
            this._ActiveProperty = new uFrame.MVVM.P<bool>(this, "Active");
            this._DisplayProperty = new uFrame.MVVM.P<bool>(this, "Display");
            this._IsSelectingProperty = new uFrame.MVVM.P<bool>(this, "IsSelecting");
            this._nRotateProperty = new uFrame.MVVM.P<int>(this, "nRotate");
            this._IsDraggingProperty = new uFrame.MVVM.P<bool>(this, "IsDragging");
            this._DescriptorProperty = new uFrame.MVVM.P<HexaBlockItem>(this, "Descriptor");
            this._ColorProperty = new uFrame.MVVM.P<int>(this, "Color");
            this._SlotProperty = new uFrame.MVVM.P<HexaItemSlotViewModel>(this, "Slot");
            this._PointProperty = new uFrame.MVVM.P<HexaPoint>(this, "Point");
            this._RootTileProperty = new uFrame.MVVM.P<HexaBlockTileViewModel>(this, "RootTile");
            this._IsHintingProperty = new uFrame.MVVM.P<bool>(this, "IsHinting");
            this._SpawnPointProperty = new uFrame.MVVM.P<HexaPoint>(this, "SpawnPoint");
            this._ViewProperty = new uFrame.MVVM.P<uFrame.MVVM.ViewBase>(this, "View");
            // Tiles starts empty; GetATile is what fills it, one tile at a time.
            this._Tiles = new uFrame.MVVM.ModelCollection<HexaBlockTileViewModel>(this, "Tiles");
        }

        /// <summary>
        /// Wraps the score value in a command and pushes it into HB_ShowPlaceScore. This method
        /// does nothing else, so any effect comes from whoever subscribes to the signal.
        /// </summary>
        public virtual void ExecuteHB_ShowPlaceScore(int argument)
        {
            this.HB_ShowPlaceScore.OnNext(new HB_ShowPlaceScoreCommand() {
                        Argument = argument});
        }
        
        /// <summary>
        /// Pushes a new empty rotate command, since HB_Rotate takes no argument.
        /// </summary>
        public virtual void ExecuteHB_Rotate()
        {
            this.HB_Rotate.OnNext(new HB_RotateCommand());
        }
        
        /// <summary>
        /// Wraps the target position in a command for HB_MoveBack subscribers.
        /// </summary>
        public virtual void ExecuteHB_MoveBack(UnityEngine.Vector3 argument)
        {
            this.HB_MoveBack.OnNext(new HB_MoveBackCommand() {
                        Argument = argument});
        }

        /// <summary>
        /// Flat values are always restored. The view-model references Slot, RootTile and Tiles are
        /// restored only when the stream is deep. Descriptor, Point, SpawnPoint and View are never
        /// read, so they keep whatever values they already had.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            this.Active = stream.DeserializeBool("Active");
            this.Display = stream.DeserializeBool("Display");
            this.IsSelecting = stream.DeserializeBool("IsSelecting");
            this.nRotate = stream.DeserializeInt("nRotate");
            this.IsDragging = stream.DeserializeBool("IsDragging");
            this.Color = stream.DeserializeInt("Color");
            if ((stream.DeepSerialize == true)) {
                this.Slot = stream.DeserializeObject<MatchThree.HexaItemSlotViewModel>("Slot");
            }
            if ((stream.DeepSerialize == true)) {
                this.RootTile = stream.DeserializeObject<MatchThree.HexaBlockTileViewModel>("RootTile");
            }
            this.IsHinting = stream.DeserializeBool("IsHinting");
            if ((stream.DeepSerialize == true)) {
                // The collection is cleared first so the stored array replaces the current tiles
                // instead of adding to them. Any pooled tiles that are not in the stream are
                // dropped.
                this.Tiles.Clear();
                this.Tiles.AddRange(stream.DeserializeObjectArray<MatchThree.HexaBlockTileViewModel>("Tiles"));
            }
        }
        
        /// <summary>
        /// Writes the same keys as Read, behind the same DeepSerialize checks. A value persisted on
        /// one side must be added to the other side as well, or a saved piece will not load back
        /// the same.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeBool("Active", this.Active);
            stream.SerializeBool("Display", this.Display);
            stream.SerializeBool("IsSelecting", this.IsSelecting);
            stream.SerializeInt("nRotate", this.nRotate);
            stream.SerializeBool("IsDragging", this.IsDragging);
            stream.SerializeInt("Color", this.Color);
            if ((stream.DeepSerialize == true)) {
                stream.SerializeObject("Slot", this.Slot);
            }
            if ((stream.DeepSerialize == true)) {
                stream.SerializeObject("RootTile", this.RootTile);
            }
            stream.SerializeBool("IsHinting", this.IsHinting);
            if ((stream.DeepSerialize == true)) {
                stream.SerializeArray<MatchThree.HexaBlockTileViewModel>("Tiles", this.Tiles);
            }
        }
        
        /// <summary>
        /// Registers the three commands by name together with their parameter types. typeof(void)
        /// marks HB_Rotate as a command that takes no argument.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("HB_ShowPlaceScore", this.HB_ShowPlaceScore) {
                        ParameterType = typeof(int)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("HB_Rotate", this.HB_Rotate) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("HB_MoveBack", this.HB_MoveBack) {
                        ParameterType = typeof(UnityEngine.Vector3)});
        }

        /// <summary>
        /// Lists all fourteen members. The second flag is true only for Slot, RootTile and Tiles,
        /// which are the members that hold other view models. The third flag is true only for
        /// Tiles, the only collection.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._ActiveProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._DisplayProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._IsSelectingProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._nRotateProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._IsDraggingProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._DescriptorProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._ColorProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._SlotProperty, true, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._PointProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._RootTileProperty, true, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._IsHintingProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._SpawnPointProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._ViewProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._Tiles, true, true, false, false));
        }
    }
    
    /// <summary>
    /// Adds piece behaviour on top of the base: a pooled supply of tiles and the fill grid used
    /// when placing the piece.
    /// </summary>
    public class HexaBlockItemViewModel : HexaBlockItemViewModelBase
    {
        
        public HexaBlockItemViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        /// <summary>
        /// Filled in by the IoC container. GetATile uses it whenever no inactive tile is left, so
        /// it must be set before that happens.
        /// </summary>
        [uFrame.IOC.Inject]
        public HexaBlockTileController HexaBlockTileController
        {
            get;
            set;
        }
        
        /// <summary>
        /// Returns the first inactive tile in Tiles. A new tile is created and added through the
        /// controller only when the list is empty or every tile is active. Either way the returned
        /// tile is shown and active, so later calls skip it until something sets its Active back to
        /// false.
        /// </summary>
        public HexaBlockTileViewModel GetATile()
        {
            // ToList takes a snapshot so that List.Find can be used on it. Example: with three
            // tiles where only the second is inactive, the second tile is returned and nothing is
            // created.
            var tile = (this.Tiles.ToList().Find(x => x.Active == false));
            if ((tile == null)) {
                tile = this.HexaBlockTileController.CreateHexaBlockTile();
                this.Tiles.Add(tile);
            }
            // Display is set before Active, so a tile taken from the pool is visible again by the
            // time it counts as active.
            tile.Display = true;
            tile.Active = true;
            return tile;
        }
        
        /// <summary>
        /// Builds an int grid in the shape of the piece. Cells covered by the piece hold its Color
        /// and all other cells hold 0. The grid comes from the descriptor's points after their
        /// columns have been adjusted for the row parity.
        /// </summary>
        public int[,] PlaceMap(bool isEvenRowPlaced)
        {
            var points = this.Descriptor.Points.Select(x => x.CloneHexa()).ToList();
            // This is true only when the smallest row index among the points is even. An empty
            // list gives false without calling Min, which would throw on an empty sequence.
            bool isEvenRowFirst = points.Count > 0 && points.Select(x => x.Row).Min() % 2 == 0;
            // When the smallest row is odd, every point on an even row moves one column left and
            // points on odd rows stay put. Example: with rows {1, 2}, a point at row 2, col 3
            // becomes col 2, while the row-1 point keeps its column.
            if (!isEvenRowFirst)
            {
                foreach (var point in points)
                {
                    if (point.Row % 2 == 0)
                    {
                        // This changes copies, so the descriptor keeps its columns, and ToFillMap
                        // below works from the shifted values.
                        point.Col--;
                    }
                }
            }
            

            // The result of ToFillMap is indexed [col, row], matching the two loops below.
            var map = points.ToFillMap();

            // Has the same dimensions as the boolean map, and every cell starts at 0, the default
            // for int.
            var fillMap = new int[map.GetLength(0), map.GetLength(1)];
            for (int col = 0; col < map.GetLength(0); col++)
            {
                for (int row = 0; row < map.GetLength(1); row++)
                {
                    // Covered cells take the piece's Color. Example: with Color 3 and a map
                    // holding two true cells, the result has two 3s and 0 everywhere else.
                    if (map[col, row]) fillMap[col, row] = Color;
                    
                }
            }


            return fillMap;
        }
    }
}
