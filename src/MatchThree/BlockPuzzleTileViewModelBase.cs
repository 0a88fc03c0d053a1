/*
 * Reactive state for one board tile: active and display flags, its descriptor (which holds the
 * grid point), an alignment mode, a busy flag and a bool map of its parent. It also has two
 * commands, BP_Burst with an int and BP_PlaceTo with a Point. All wrappers and signals are created
 * in Bind, so the public values are null-backed until then. The board pool treats a tile as free
 * only when Active and Display are both false, and it sets PointAlign to Center when handing a
 * tile out. Only the flags and PointAlign are serialized; Descriptor and ParentMap are not.
 */
namespace MatchThree
{
    using System.Collections.Generic;
    using uFrame.Serialization;
    using MatchThree;
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.Kernel;
    
    
    public class BlockPuzzleTileViewModelBase : ViewModel
    {
        
        /// <summary>
        /// Backing wrappers and signals are null until Bind assigns them.
        /// </summary>
        private P<bool> _ActiveProperty;
        
        private P<BlockPuzzleTile> _DescriptorProperty;
        
        private P<PointAlign> _PointAlignProperty;
        
        private P<bool> _DisplayProperty;
        
        private P<bool> _BusyProperty;
        
        /// <summary>
        /// Holds a two-dimensional array reference. It is not serialized, so it must be set again
        /// after loading.
        /// </summary>
        private P<bool[,]> _ParentMapProperty;
        
        private Signal<BP_BurstCommand> _BP_Burst;
        
        private Signal<BP_PlaceToCommand> _BP_PlaceTo;
        
        public BlockPuzzleTileViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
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
        
        public virtual P<BlockPuzzleTile> DescriptorProperty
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
        
        public virtual P<PointAlign> PointAlignProperty
        {
            get
            {
                return _PointAlignProperty;
            }
            set
            {
                _PointAlignProperty = value;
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
        
        public virtual P<bool> BusyProperty
        {
            get
            {
                return _BusyProperty;
            }
            set
            {
                _BusyProperty = value;
            }
        }
        
        public virtual P<bool[,]> ParentMapProperty
        {
            get
            {
                return _ParentMapProperty;
            }
            set
            {
                _ParentMapProperty = value;
            }
        }
        
        /// <summary>
        /// Part of the pool rule: the board reuses a tile only when this and Display are both
        /// false, and it reads the tile's Descriptor only while this is set.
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
        
        /// <summary>
        /// The board reads Descriptor.Point.Col and Row to place the tile in its maps, so this must
        /// be non-null for any active tile.
        /// </summary>
        public virtual BlockPuzzleTile Descriptor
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
        
        public virtual PointAlign PointAlign
        {
            get
            {
                return this.PointAlignProperty.Value;
            }
            set
            {
                this.PointAlignProperty.Value = value;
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
        /// Saved and restored with the other flags.
        /// </summary>
        public virtual bool Busy
        {
            get
            {
                return this.BusyProperty.Value;
            }
            set
            {
                this.BusyProperty.Value = value;
            }
        }
        
        public virtual bool[,] ParentMap
        {
            get
            {
                return this.ParentMapProperty.Value;
            }
            set
            {
                this.ParentMapProperty.Value = value;
            }
        }
        
        public virtual Signal<BP_BurstCommand> BP_Burst
        {
            get
            {
                return _BP_Burst;
            }
            set
            {
                _BP_Burst = value;
            }
        }
        
        public virtual Signal<BP_PlaceToCommand> BP_PlaceTo
        {
            get
            {
                return _BP_PlaceTo;
            }
            set
            {
                _BP_PlaceTo = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            // Both signals are created with this view model as owner before the property wrappers.
            this.BP_Burst = new Signal<BP_BurstCommand>(this);
            this.BP_PlaceTo = new Signal<BP_PlaceToCommand>(this);
            this._ActiveProperty = new P<bool>(this, "Active");
            this._DescriptorProperty = new P<BlockPuzzleTile>(this, "Descriptor");
            this._PointAlignProperty = new P<PointAlign>(this, "PointAlign");
            this._DisplayProperty = new P<bool>(this, "Display");
            this._BusyProperty = new P<bool>(this, "Busy");
            this._ParentMapProperty = new P<bool[,]>(this, "ParentMap");
        }
        
        #region Command Methods
        /// <summary>
        /// Wraps the int in a BP_BurstCommand and pushes it onto the signal without a Sender.
        /// </summary>
        public virtual void ExecuteBP_Burst(int argument)
        {
            this.BP_Burst.OnNext(new BP_BurstCommand() { 
                        Argument = argument}
            );
        }
        
        /// <summary>
        /// Wraps the target point in a BP_PlaceToCommand and pushes it onto the signal without a
        /// Sender.
        /// </summary>
        public virtual void ExecuteBP_PlaceTo(Point argument)
        {
            this.BP_PlaceTo.OnNext(new BP_PlaceToCommand() { 
                        Argument = argument}
            );
        }
        #endregion
        
        #region Serialization
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            this.Active = stream.DeserializeBool("Active");
            // The enum is stored as its int value. Any int is cast back, even one that matches no
            // declared member.
            this.PointAlign = ((MatchThree.PointAlign)(stream.DeserializeInt("PointAlign")));
            this.Display = stream.DeserializeBool("Display");
            // Descriptor and ParentMap are not read, so they keep whatever values they held.
            this.Busy = stream.DeserializeBool("Busy");
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeBool("Active", this.Active);
            // The keys and the int encoding must stay in step with Read.
            stream.SerializeInt("PointAlign", ((int)(this.PointAlign)));
            stream.SerializeBool("Display", this.Display);
            stream.SerializeBool("Busy", this.Busy);
        }
        #endregion

        #region Command Info
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("BP_Burst", BP_Burst) {
                        ParameterType = typeof(int)}
            );
            // Registered with Point as its parameter type, matching ExecuteBP_PlaceTo.
            list.Add(new ViewModelCommandInfo("BP_PlaceTo", BP_PlaceTo) {
                        ParameterType = typeof(Point)}
            );
        }

        #endregion

        #region Property Info
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_ActiveProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_DescriptorProperty, false, false, false, false));
            // PointAlign, the only enum among these values, is the only entry registered with its
            // third flag set.
            list.Add(new ViewModelPropertyInfo(_PointAlignProperty, false, false, true, false));
            list.Add(new ViewModelPropertyInfo(_DisplayProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_BusyProperty, false, false, false, false));
            // ParentMap is registered like the plain values even though it holds an array.
            list.Add(new ViewModelPropertyInfo(_ParentMapProperty, false, false, false, false));
        }
        #endregion
    }
}
