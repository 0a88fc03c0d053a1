/*
 * Reactive state for a placement hint: the piece descriptor, a current point, an active flag and a
 * linked item view model. Each public value reads or writes the Value of a P<T> wrapper that Bind
 * creates, so these values must not be touched before Bind runs or a NullReferenceException
 * follows. Only Active, and Item on deep serialization, are saved and restored. Descriptor and
 * CurrentPoint are rebuilt by whatever sets up the hint.
 */
namespace MatchThree
{
    using System.Collections.Generic;
    using uFrame.Serialization;
    using MatchThree;
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.Kernel;
    
    
    public class BlockPuzzleHintViewModelBase : ViewModel
    {
        
        /// <summary>
        /// Backing wrappers, null until Bind assigns them.
        /// </summary>
        private P<BlockPuzzleItem> _DescriptorProperty;
        
        private P<Point> _CurrentPointProperty;
        
        private P<bool> _ActiveProperty;
        
        private P<BlockPuzzleItemViewModel> _ItemProperty;
        
        public BlockPuzzleHintViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        /// <summary>
        /// Replacing a wrapper through these setters swaps the object that the value properties
        /// below read and write.
        /// </summary>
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
        
        public virtual P<Point> CurrentPointProperty
        {
            get
            {
                return _CurrentPointProperty;
            }
            set
            {
                _CurrentPointProperty = value;
            }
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
        
        public virtual P<BlockPuzzleItemViewModel> ItemProperty
        {
            get
            {
                return _ItemProperty;
            }
            set
            {
                _ItemProperty = value;
            }
        }
        
        /// <summary>
        /// Goes through DescriptorProperty, so change notification comes from the wrapper rather
        /// than from this property.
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
        
        public virtual Point CurrentPoint
        {
            get
            {
                return this.CurrentPointProperty.Value;
            }
            set
            {
                this.CurrentPointProperty.Value = value;
            }
        }
        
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
        
        public virtual BlockPuzzleItemViewModel Item
        {
            get
            {
                return this.ItemProperty.Value;
            }
            set
            {
                this.ItemProperty.Value = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            // The name strings given here are how each wrapper identifies its value; Read and
            // Write use the same keys for the ones they save.
            this._DescriptorProperty = new P<BlockPuzzleItem>(this, "Descriptor");
            this._CurrentPointProperty = new P<Point>(this, "CurrentPoint");
            this._ActiveProperty = new P<bool>(this, "Active");
            this._ItemProperty = new P<BlockPuzzleItemViewModel>(this, "Item");
        }
        
        #region Serialization
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // The key must match the one written in Write. Descriptor and CurrentPoint are not
            // read, so they keep whatever value they had.
            this.Active = stream.DeserializeBool("Active");
            // Item is a reference to another view model, so it travels only when the stream asks
            // for deep serialization.
            if (stream.DeepSerialize)
            {
                this.Item = stream.DeserializeObject<BlockPuzzleItemViewModel>("Item");
            }
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeBool("Active", this.Active);
            if (stream.DeepSerialize)
            {
                stream.SerializeObject("Item", this.Item);
            }
        }
        #endregion

        #region Command Info
        /// <summary>
        /// No commands beyond those of the base.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }

        #endregion

        #region Property Info
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_DescriptorProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CurrentPointProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ActiveProperty, false, false, false, false));
            // Item, the only view model reference here, is registered with its first flag set,
            // unlike the three plain values.
            list.Add(new ViewModelPropertyInfo(_ItemProperty, true, false, false, false));
        }
        #endregion
    }
}
