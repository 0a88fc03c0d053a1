/*
 * Models one page of level slots as an Active flag and a collection of LevelSlotViewModel
 * children, both created in Bind. Active is serialized on every stream. The slots are written and
 * read back only on deep streams, and the current slots are cleared before the read.
 * LevelSelectRootViewModel filters pages by Active and counts across their LevelSlots to find a
 * level by index.
 */
namespace MatchThree
{
    using MatchThree;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using System.Collections.Generic;
    using uFrame.Serialization;
    
    
    public class PageViewModelBase : ViewModel
    {
        
        /// <summary>
        /// ActivePages selects pages by this flag, and GetLevelSlot sets it to true on each page it
        /// creates.
        /// </summary>
        private P<bool> _ActiveProperty;
        
        /// <summary>
        /// Order matters here, because GetLevelSlot numbers slots in this collection's order, page
        /// after page.
        /// </summary>
        private ModelCollection<LevelSlotViewModel> _LevelSlots;
        
        public PageViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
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
        
        public virtual ModelCollection<LevelSlotViewModel> LevelSlots
        {
            get
            {
                return this._LevelSlots;
            }
            set
            {
                this._LevelSlots = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            this._ActiveProperty = new P<bool>(this, "Active");
            this._LevelSlots = new ModelCollection<LevelSlotViewModel>(this, "LevelSlots");
        }
        
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Active is read on shallow streams as well.
            this.Active = stream.DeserializeBool("Active");
            if (stream.DeepSerialize)
            {
                // Clearing first means four current slots and two stored ones leave exactly the
                // two stored slots.
                this.LevelSlots.Clear();
                this.LevelSlots.AddRange(stream.DeserializeObjectArray<LevelSlotViewModel>("LevelSlots"));
            }
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeBool("Active", this.Active);
            if (stream.DeepSerialize)
            {
                stream.SerializeArray("LevelSlots", this.LevelSlots);
            }
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._ActiveProperty, false, false, false, false));
            // The collection sets the first two flags, while the scalar Active sets none.
            list.Add(new ViewModelPropertyInfo(this._LevelSlots, true, true, false, false));
        }
    }
}
