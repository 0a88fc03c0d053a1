/*
 * Keeps a slot's Active flag and a Unity Transform in two P<T> fields that Bind creates. Read and
 * Write save and restore only Active. Transform is left out of serialization but is still listed
 * by FillProperties, and the class registers no commands beyond the base's.
 */
namespace MatchThree
{
    using MatchThree;
    using System.Collections.Generic;
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.Kernel;
    
    
    public class HexaItemSlotViewModelBase : ViewModel
    {
        
        /// <summary>
        /// Null until Bind runs; the Active accessor dereferences it.
        /// </summary>
        private P<bool> _ActiveProperty;
        
        /// <summary>
        /// Read and Write skip this holder, so after a Read the slot keeps whatever Transform it
        /// already held.
        /// </summary>
        private P<Transform> _TransformProperty;
        
        public HexaItemSlotViewModelBase(IEventAggregator aggregator) : 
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
        
        public virtual P<Transform> TransformProperty
        {
            get
            {
                return _TransformProperty;
            }
            set
            {
                _TransformProperty = value;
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
        
        public virtual Transform Transform
        {
            get
            {
                return this.TransformProperty.Value;
            }
            set
            {
                this.TransformProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Must run before Active, Transform, Read or Write is used, since each of them goes
        /// through these holders.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            _ActiveProperty = new P<bool>(this, "Active");
            _TransformProperty = new P<Transform>(this, "Transform");
        }
        
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            this.Active = stream.DeserializeBool("Active");
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeBool("Active", this.Active);
        }
        
        /// <summary>
        /// Adds nothing to the base list, so the slot exposes no commands of its own.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_ActiveProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_TransformProperty, false, false, false, false));
        }
    }
}
