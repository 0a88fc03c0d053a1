/*
 * Root view model for level selection. It holds the chosen category, a popup flag, the category
 * groups and the pages, plus an InitCategories signal. Bind creates all of these objects, and
 * every accessor and Execute method depends on it having run. Write stores DisplayPopup on every
 * stream, but CurrentCategory and both collections only on deep streams. Read uses the same keys
 * in the same order and clears each collection before refilling it. FillCommands and
 * FillProperties describe the signal and the four properties to the framework.
 */
namespace MatchThree
{
    using MatchThree;
    using uFrame.Kernel;
    using UniRx;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.IOC;
    using System.Collections.Generic;
    using uFrame.Serialization;
    
    
    public class LevelSelectRootViewModelBase : ViewModel
    {
        
        /// <summary>
        /// Holds a category view model chosen separately from CategoryGroups. It is written under
        /// its own key, apart from the groups.
        /// </summary>
        private P<CategoryViewModel> _CurrentCategoryProperty;
        
        private P<bool> _DisplayPopupProperty;
        
        private ModelCollection<CategoryGroupViewModel> _CategoryGroups;
        
        /// <summary>
        /// LevelSelectRootViewModel.GetLevelSlot numbers slots by walking this collection in order
        /// and may append to it.
        /// </summary>
        private ModelCollection<PageViewModel> _Pages;
        
        private Signal<InitCategoriesCommand> _InitCategories;
        
        public LevelSelectRootViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual P<CategoryViewModel> CurrentCategoryProperty
        {
            get
            {
                return this._CurrentCategoryProperty;
            }
            set
            {
                this._CurrentCategoryProperty = value;
            }
        }
        
        public virtual P<bool> DisplayPopupProperty
        {
            get
            {
                return this._DisplayPopupProperty;
            }
            set
            {
                this._DisplayPopupProperty = value;
            }
        }
        
        public virtual CategoryViewModel CurrentCategory
        {
            get
            {
                return this.CurrentCategoryProperty.Value;
            }
            set
            {
                this.CurrentCategoryProperty.Value = value;
            }
        }
        
        public virtual bool DisplayPopup
        {
            get
            {
                return this.DisplayPopupProperty.Value;
            }
            set
            {
                this.DisplayPopupProperty.Value = value;
            }
        }
        
        public virtual ModelCollection<CategoryGroupViewModel> CategoryGroups
        {
            get
            {
                return this._CategoryGroups;
            }
            set
            {
                this._CategoryGroups = value;
            }
        }
        
        public virtual ModelCollection<PageViewModel> Pages
        {
            get
            {
                return this._Pages;
            }
            set
            {
                this._Pages = value;
            }
        }
        
        public virtual Signal<InitCategoriesCommand> InitCategories
        {
            get
            {
                return this._InitCategories;
            }
            set
            {
                this._InitCategories = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            // Assigned through the virtual InitCategories setter, so a subclass override of that
            // property sees the new signal.
            this.InitCategories = new Signal<InitCategoriesCommand>(this);
            this._CurrentCategoryProperty = new P<CategoryViewModel>(this, "CurrentCategory");
            this._DisplayPopupProperty = new P<bool>(this, "DisplayPopup");
            this._CategoryGroups = new ModelCollection<CategoryGroupViewModel>(this, "CategoryGroups");
            this._Pages = new ModelCollection<PageViewModel>(this, "Pages");
        }
        
        public virtual void ExecuteInitCategories()
        {
            // Publishes with no Sender. LevelSelectRootViewBase's overloads set Sender before
            // pushing onto the same signal.
            this.InitCategories.OnNext(new InitCategoriesCommand());
        }
        
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            if (stream.DeepSerialize)
            {
                // On a shallow stream CurrentCategory is left untouched rather than cleared.
                this.CurrentCategory = stream.DeserializeObject<CategoryViewModel>("CurrentCategory");
            }
            // DisplayPopup is the one value read on shallow streams too.
            this.DisplayPopup = stream.DeserializeBool("DisplayPopup");
            if (stream.DeepSerialize)
            {
                // Clearing before AddRange makes the stored groups replace the current ones
                // instead of adding to them.
                this.CategoryGroups.Clear();
                this.CategoryGroups.AddRange(stream.DeserializeObjectArray<CategoryGroupViewModel>("CategoryGroups"));
            }
            if (stream.DeepSerialize)
            {
                // Same replace-not-append rule as for CategoryGroups. A deep Read therefore
                // discards pages that GetLevelSlot created earlier.
                this.Pages.Clear();
                this.Pages.AddRange(stream.DeserializeObjectArray<PageViewModel>("Pages"));
            }
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            if (stream.DeepSerialize)
            {
                // Write order and keys match Read's, entry for entry.
                stream.SerializeObject("CurrentCategory", this.CurrentCategory);
            }
            stream.SerializeBool("DisplayPopup", this.DisplayPopup);
            if (stream.DeepSerialize)
            {
                stream.SerializeArray("CategoryGroups", this.CategoryGroups);
            }
            if (stream.DeepSerialize)
            {
                stream.SerializeArray("Pages", this.Pages);
            }
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // A ParameterType of void matches ExecuteInitCategories taking no argument.
            list.Add(new ViewModelCommandInfo("InitCategories", this.InitCategories)
                    {
                        ParameterType = typeof(void),
                    });
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // The first flag is set for the view model reference and both collections. The second
            // flag is set only for the collections.
            list.Add(new ViewModelPropertyInfo(this._CurrentCategoryProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._DisplayPopupProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CategoryGroups, true, true, false, false));
            list.Add(new ViewModelPropertyInfo(this._Pages, true, true, false, false));
        }
    }
}
