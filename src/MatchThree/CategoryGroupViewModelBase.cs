/*
 * Holds a named, numbered group of category view models as observable values and a child
 * collection, and persists it through an ISerializerStream. The P and ModelCollection objects
 * behind Name, GroupId and Categories are null until Bind creates them, so Bind must run before
 * any accessor, Read or Write is used. Read and Write mirror each other. GroupId is stored on
 * every stream, Categories only on deep streams, and Name is never stored. FillProperties reports
 * the same three members to the framework's property list.
 */
namespace MatchThree
{
    using MatchThree;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using System.Collections.Generic;
    using uFrame.Serialization;
    
    
    public class CategoryGroupViewModelBase : ViewModel
    {
        
        private P<string> _NameProperty;
        
        private P<int> _GroupIdProperty;
        
        private ModelCollection<CategoryViewModel> _Categories;
        
        public CategoryGroupViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual P<string> NameProperty
        {
            get
            {
                return this._NameProperty;
            }
            set
            {
                this._NameProperty = value;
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
        
        public virtual string Name
        {
            get
            {
                return this.NameProperty.Value;
            }
            set
            {
                this.NameProperty.Value = value;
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
        
        /// <summary>
        /// The setter swaps the whole collection object, and FillProperties reports whichever
        /// object _Categories holds at that moment.
        /// </summary>
        public virtual ModelCollection<CategoryViewModel> Categories
        {
            get
            {
                return this._Categories;
            }
            set
            {
                this._Categories = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            this._NameProperty = new P<string>(this, "Name");
            this._GroupIdProperty = new P<int>(this, "GroupId");
            this._Categories = new ModelCollection<CategoryViewModel>(this, "Categories");
        }
        
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Name is not read, so it keeps whatever value it had before Read.
            this.GroupId = stream.DeserializeInt("GroupId");
            if (stream.DeepSerialize)
            {
                // Clearing first makes Read replace the current categories rather than extend
                // them. For example, two current entries and three stored ones leave exactly the
                // three stored ones.
                this.Categories.Clear();
                this.Categories.AddRange(stream.DeserializeObjectArray<CategoryViewModel>("Categories"));
            }
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            // GroupId is written on shallow streams too, unlike Categories below.
            stream.SerializeInt("GroupId", this.GroupId);
            if (stream.DeepSerialize)
            {
                // Uses the same key that Read looks for. On a shallow stream nothing is written
                // here, and a shallow Read leaves Categories as it was.
                stream.SerializeArray("Categories", this.Categories);
            }
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            // The group declares no commands of its own, so only the base entries are added.
            base.FillCommands(list);
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._NameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GroupIdProperty, false, false, false, false));
            // The child collection is the only entry here with its first two flags set, the same
            // pattern the other models in this document use for their child collections.
            list.Add(new ViewModelPropertyInfo(this._Categories, true, true, false, false));
        }
    }
}
