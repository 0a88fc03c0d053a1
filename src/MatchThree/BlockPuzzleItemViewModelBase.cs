/*
 * Reactive state for a placeable puzzle piece: visibility and active flags, a point, a selection
 * flag, the shape descriptor, the spawn slot, a color index and a collection of tile view models.
 * Each public value forwards to a P<T> wrapper, and Tiles is a ModelCollection; all of them are
 * created in Bind, so they are null before Bind runs. One command, BP_ItemPlaceScore, carries an
 * int through a Signal. Read and Write save the flags, spawn slot and color, and the tile
 * collection only on deep serialization. Point and Descriptor are never serialized here.
 */
namespace MatchThree
{
    using System.Collections.Generic;
    using uFrame.Serialization;
    using MatchThree;
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.Kernel;
    
    
    public class BlockPuzzleItemViewModelBase : ViewModel
    {
        
        /// <summary>
        /// Backing wrappers and the collection are assigned only in Bind.
        /// </summary>
        private P<bool> _ActiveProperty;
        
        private P<bool> _DisplayProperty;
        
        private P<Point> _PointProperty;
        
        private P<bool> _IsSelectingProperty;
        
        private P<BlockPuzzleItem> _DescriptorProperty;
        
        /// <summary>
        /// The board sets this to -1 when it clears an item and to the saved slot index when it
        /// restores one.
        /// </summary>
        private P<int> _SpawnSlotProperty;
        
        /// <summary>
        /// Stored as a plain int index, both in the wrapper and in the serialized data.
        /// </summary>
        private P<int> _ColorProperty;
        
        private ModelCollection<BlockPuzzleTileViewModel> _Tiles;
        
        /// <summary>
        /// Signal that carries BP_ItemPlaceScore commands. ExecuteBP_ItemPlaceScore pushes to it.
        /// </summary>
        private Signal<BP_ItemPlaceScoreCommand> _BP_ItemPlaceScore;
        
        public BlockPuzzleItemViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual P<bool> ActiveProperty
        {
            get
            {
                return _ActiveProperty;
            }
            set
            {
                _ActiveProperty = value;
            }
        }
        
        public virtual P<bool> DisplayProperty
        {
            get
            {
                return _DisplayProperty;
            }
            set
            {
                _DisplayProperty = value;
            }
        }
        
        public virtual P<Point> PointProperty
        {
            get
            {
                return _PointProperty;
            }
            set
            {
                _PointProperty = value;
            }
        }
        
        public virtual P<bool> IsSelectingProperty
        {
            get
            {
                return _IsSelectingProperty;
            }
            set
            {
                _IsSelectingProperty = value;
            }
        }
        
        public virtual P<BlockPuzzleItem> DescriptorProperty
        {
            get
            {
                return _DescriptorProperty;
            }
            set
            {
                _DescriptorProperty = value;
            }
        }
        
        public virtual P<int> SpawnSlotProperty
        {
            get
            {
                return _SpawnSlotProperty;
            }
            set
            {
                _SpawnSlotProperty = value;
            }
        }
        
        public virtual P<int> ColorProperty
        {
            get
            {
                return _ColorProperty;
            }
            set
            {
                _ColorProperty = value;
            }
        }
        
        /// <summary>
        /// Together with Display, this marks whether the board treats the piece as live. The
        /// board's move check counts only items with Active set.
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
        
        /// <summary>
        /// Goes through PointProperty. It is not part of the serialized state.
        /// </summary>
        public virtual Point Point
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
        
        /// <summary>
        /// The piece shape. The board reads its Map when it tests whether a piece still fits. It is
        /// not serialized.
        /// </summary>
        public virtual BlockPuzzleItem Descriptor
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
        
        public virtual int SpawnSlot
        {
            get
            {
                return this.SpawnSlotProperty.Value;
            }
            set
            {
                this.SpawnSlotProperty.Value = value;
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
        
        /// <summary>
        /// Replacing the collection through this setter drops the one Bind created, along with its
        /// owner and name.
        /// </summary>
        public virtual ModelCollection<BlockPuzzleTileViewModel> Tiles
        {
            get
            {
                return _Tiles;
            }
            set
            {
                _Tiles = value;
            }
        }
        
        public virtual Signal<BP_ItemPlaceScoreCommand> BP_ItemPlaceScore
        {
            get
            {
                return _BP_ItemPlaceScore;
            }
            set
            {
                _BP_ItemPlaceScore = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            // The signal is created with this view model as its owner, next to the property
            // wrappers, so every command and value exists once Bind has run.
            this.BP_ItemPlaceScore = new Signal<BP_ItemPlaceScoreCommand>(this);
            this._ActiveProperty = new P<bool>(this, "Active");
            this._DisplayProperty = new P<bool>(this, "Display");
            this._PointProperty = new P<Point>(this, "Point");
            this._IsSelectingProperty = new P<bool>(this, "IsSelecting");
            this._DescriptorProperty = new P<BlockPuzzleItem>(this, "Descriptor");
            this._SpawnSlotProperty = new P<int>(this, "SpawnSlot");
            this._ColorProperty = new P<int>(this, "Color");
            // Unlike the scalar wrappers, this is a collection that Read clears and refills.
            this._Tiles = new ModelCollection<BlockPuzzleTileViewModel>(this, "Tiles");
        }
        
        #region Command Methods
        /// <summary>
        /// Wraps the int in a new command and pushes it straight onto the signal. It sets no
        /// Sender, unlike the root view's command methods.
        /// </summary>
        public virtual void ExecuteBP_ItemPlaceScore(int argument)
        {
            this.BP_ItemPlaceScore.OnNext(new BP_ItemPlaceScoreCommand() { 
                        Argument = argument}
            );
        }
        #endregion
        
        #region Serialization
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Keys mirror Write: Active, Display, IsSelecting, SpawnSlot and Color. Point and
            // Descriptor keep whatever value they held before.
            this.Active = stream.DeserializeBool("Active");
            this.Display = stream.DeserializeBool("Display");
            this.IsSelecting = stream.DeserializeBool("IsSelecting");
            this.SpawnSlot = stream.DeserializeInt("SpawnSlot");
            this.Color = stream.DeserializeInt("Color");
            if (stream.DeepSerialize)
            {
                // Clearing first means the loaded tiles replace the current ones rather than being
                // appended to them.
                this.Tiles.Clear();
                this.Tiles.AddRange(stream.DeserializeObjectArray<BlockPuzzleTileViewModel>("Tiles"));
            }
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeBool("Active", this.Active);
            stream.SerializeBool("Display", this.Display);
            stream.SerializeBool("IsSelecting", this.IsSelecting);
            stream.SerializeInt("SpawnSlot", this.SpawnSlot);
            stream.SerializeInt("Color", this.Color);
            // Tiles are written as an array of view models only on a deep pass; a shallow save
            // leaves them out entirely.
            if (stream.DeepSerialize)
            {
                stream.SerializeArray("Tiles", this.Tiles);
            }
        }
        #endregion

        #region Command Info
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // Registers the command by name with an int parameter, the type
            // ExecuteBP_ItemPlaceScore takes.
            list.Add(new ViewModelCommandInfo("BP_ItemPlaceScore", BP_ItemPlaceScore) {
                        ParameterType = typeof(int)}
            );
        }

        #endregion

        #region Property Info
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_ActiveProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_DisplayProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PointProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsSelectingProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_DescriptorProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_SpawnSlotProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ColorProperty, false, false, false, false));
            // Tiles is registered with its first two flags set, unlike the plain values above.
            list.Add(new ViewModelPropertyInfo(_Tiles, true, true, false, false));
        }
        #endregion
    }
}
