/*
 * Models one selectable category as a set of observable values plus a CategorySelect signal. Bind
 * creates every property object and the signal. Until it runs, the value accessors, Read, Write
 * and ExecuteCategorySelect would all dereference null. Read and Write store six of the seven
 * values under matching keys, and PlayMode passes through an int in both directions. Descriptor is
 * never serialized and keeps its in-memory value across a load. FillCommands and FillProperties
 * expose the signal and all seven properties to the framework.
 */
namespace MatchThree
{
    using MatchThree;
    using System;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using System.Collections.Generic;
    using uFrame.Serialization;
    
    
    public class CategoryViewModelBase : ViewModel
    {
        
        private P<int> _IdProperty;
        
        /// <summary>
        /// This is the only property left out of Read and Write, so loading from a stream never
        /// restores it.
        /// </summary>
        private P<CategoryBase> _DescriptorProperty;
        
        private P<bool> _IsUnlockedProperty;
        
        /// <summary>
        /// Progress has no range check. Any int set in code or read from a stream is kept as is.
        /// </summary>
        private P<int> _ProgressProperty;
        
        /// <summary>
        /// Write stores this as an int and Read casts it back, so saved data holds the numeric
        /// value rather than a name.
        /// </summary>
        private P<CategoryPlayMode> _PlayModeProperty;
        
        private P<bool> _ActiveProperty;
        
        /// <summary>
        /// This is a separate copy of a group id. Nothing in this class links it to
        /// CategoryGroupViewModelBase.GroupId or keeps the two in step.
        /// </summary>
        private P<int> _GroupIdProperty;
        
        /// <summary>
        /// Signal that ExecuteCategorySelect publishes through. Bind assigns it via the property
        /// setter, unlike the property fields, which it assigns directly.
        /// </summary>
        private Signal<CategorySelectCommand> _CategorySelect;
        
        public CategoryViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        /// <summary>
        /// Assigning a new P through this setter replaces the one Bind created. The Id accessor
        /// below always reads whichever object is current.
        /// </summary>
        public virtual P<int> IdProperty
        {
            get
            {
                return this._IdProperty;
            }
            set
            {
                this._IdProperty = value;
            }
        }
        
        public virtual P<CategoryBase> DescriptorProperty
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
        
        public virtual P<bool> IsUnlockedProperty
        {
            get
            {
                return this._IsUnlockedProperty;
            }
            set
            {
                this._IsUnlockedProperty = value;
            }
        }
        
        public virtual P<int> ProgressProperty
        {
            get
            {
                return this._ProgressProperty;
            }
            set
            {
                this._ProgressProperty = value;
            }
        }
        
        public virtual P<CategoryPlayMode> PlayModeProperty
        {
            get
            {
                return this._PlayModeProperty;
            }
            set
            {
                this._PlayModeProperty = value;
            }
        }
        
        public virtual P<bool> ActiveProperty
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
        
        public virtual P<int> GroupIdProperty
        {
            get
            {
                return this._GroupIdProperty;
            }
            set
            {
                this._GroupIdProperty = value;
            }
        }
        
        public virtual int Id
        {
            get
            {
                return this.IdProperty.Value;
            }
            set
            {
                this.IdProperty.Value = value;
            }
        }
        
        public virtual CategoryBase Descriptor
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
        
        /// <summary>
        /// Unlocking has no connection to Progress in this class. The two values are set and stored
        /// independently.
        /// </summary>
        public virtual bool IsUnlocked
        {
            get
            {
                return this.IsUnlockedProperty.Value;
            }
            set
            {
                this.IsUnlockedProperty.Value = value;
            }
        }
        
        public virtual int Progress
        {
            get
            {
                return this.ProgressProperty.Value;
            }
            set
            {
                this.ProgressProperty.Value = value;
            }
        }
        
        public virtual CategoryPlayMode PlayMode
        {
            get
            {
                return this.PlayModeProperty.Value;
            }
            set
            {
                this.PlayModeProperty.Value = value;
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
        
        public virtual int GroupId
        {
            get
            {
                return this.GroupIdProperty.Value;
            }
            set
            {
                this.GroupIdProperty.Value = value;
            }
        }
        
        public virtual Signal<CategorySelectCommand> CategorySelect
        {
            get
            {
                return this._CategorySelect;
            }
            set
            {
                this._CategorySelect = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            // Because CategorySelect is virtual, assigning it through the property lets a subclass
            // override observe or redirect the new signal.
            this.CategorySelect = new Signal<CategorySelectCommand>(this);
            // Each P is created with this view model as owner and a name matching the public value
            // property it backs.
            this._IdProperty = new P<int>(this, "Id");
            this._DescriptorProperty = new P<CategoryBase>(this, "Descriptor");
            this._IsUnlockedProperty = new P<bool>(this, "IsUnlocked");
            this._ProgressProperty = new P<int>(this, "Progress");
            this._PlayModeProperty = new P<CategoryPlayMode>(this, "PlayMode");
            this._ActiveProperty = new P<bool>(this, "Active");
            this._GroupIdProperty = new P<int>(this, "GroupId");
        }
        
        public virtual void ExecuteCategorySelect()
        {
            // Publishes a new command with none of its fields set. Unlike the view-side
            // ExecuteInitCategories in this document, no Sender is assigned.
            this.CategorySelect.OnNext(new CategorySelectCommand());
        }
        
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Keys match Write's one for one, and every value goes through its public setter, so
            // Bind must already have run.
            this.Id = stream.DeserializeInt("Id");
            this.IsUnlocked = stream.DeserializeBool("IsUnlocked");
            this.Progress = stream.DeserializeInt("Progress");
            // Mirrors the int cast used in Write.
            this.PlayMode = ((CategoryPlayMode)(stream.DeserializeInt("PlayMode")));
            this.Active = stream.DeserializeBool("Active");
            this.GroupId = stream.DeserializeInt("GroupId");
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("Id", this.Id);
            stream.SerializeBool("IsUnlocked", this.IsUnlocked);
            stream.SerializeInt("Progress", this.Progress);
            // PlayMode is the only value here that is converted before writing.
            stream.SerializeInt("PlayMode", ((int)(this.PlayMode)));
            stream.SerializeBool("Active", this.Active);
            stream.SerializeInt("GroupId", this.GroupId);
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // A ParameterType of void describes a command that carries no argument, matching
            // ExecuteCategorySelect's empty parameter list.
            list.Add(new ViewModelCommandInfo("CategorySelect", this.CategorySelect)
                    {
                        ParameterType = typeof(void),
                    });
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._IdProperty, false, false, false, false));
            // Descriptor is listed here even though Read and Write skip it.
            list.Add(new ViewModelPropertyInfo(this._DescriptorProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsUnlockedProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._ProgressProperty, false, false, false, false));
            // Only PlayMode sets the third flag. It is the one property in this class that is
            // stored through an int cast.
            list.Add(new ViewModelPropertyInfo(this._PlayModeProperty, false, false, true, false));
            list.Add(new ViewModelPropertyInfo(this._ActiveProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GroupIdProperty, false, false, false, false));
        }
    }
}
