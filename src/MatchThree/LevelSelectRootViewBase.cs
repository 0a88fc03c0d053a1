/*
 * Unity-side view for the level select screen, tied to a LevelSelectRootViewModel.
 * Inspector-serialized fields seed the view model in InitializeViewModel, where the referenced
 * category view is turned into its view model. Bind then mirrors the CategoryGroups and Pages
 * collections into child views under the configured parent transforms, each gated by its toggle,
 * and routes creation, addition and removal through overridable hooks. Both ExecuteInitCategories
 * overloads set the view model as Sender and push the command onto its InitCategories signal.
 */
using System;
using MatchThree;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.Serialization;

namespace MatchThree
{
    public class LevelSelectRootViewBase : ViewBase {
        
        /// <summary>
        /// Scene reference to a category view. InitializeViewModel turns it into that view's view
        /// model, or null when the field is unset or the fetched model is not a CategoryViewModel.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public ViewBase _CurrentCategory;

        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public bool _DisplayPopup;

        /// <summary>
        /// FormerlySerializedAs lets Unity load values saved under the older field name. Renaming
        /// the field again needs another such attribute to keep existing scene data.
        /// </summary>
        [UFGroup("CategoryGroups")]
        [SerializeField]
        [HideInInspector]
        [FormerlySerializedAs("_CategoryGroupsparent")]
        protected Transform _CategoryGroupsParent;
        
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_CategoryGroupsviewFirst")]
        [SerializeField]
        [UFGroup("CategoryGroups")]
        [HideInInspector]
        protected Boolean _CategoryGroupsViewFirst;
        
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Pagesparent")]
        [SerializeField]
        [UFGroup("Pages")]
        [HideInInspector]
        protected Transform _PagesParent;
        
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_PagesviewFirst")]
        [SerializeField]
        [UFGroup("Pages")]
        [HideInInspector]
        protected Boolean _PagesViewFirst;

        /// <summary>
        /// When this is false, Bind skips the CategoryGroups binding, so the CategoryGroups hooks
        /// below are not wired up.
        /// </summary>
        [UFToggleGroup("CategoryGroups")]
        [HideInInspector]
        public Boolean _BindCategoryGroups = true;

        [UFToggleGroup("Pages")]
        [HideInInspector]
        public Boolean _BindPages = true;
        
        public override string DefaultIdentifier {
            get {
                return "LevelSelectRoot";
            }
        }
        
        /// <summary>
        /// This must name the same type that LevelSelectRoot casts to.
        /// </summary>
        public override Type ViewModelType {
            get {
                return typeof(LevelSelectRootViewModel);
            }
        }
        
        /// <summary>
        /// The hard cast throws InvalidCastException when another view model type is bound, and
        /// yields null when none is bound.
        /// </summary>
        public LevelSelectRootViewModel LevelSelectRoot {
            get {
                return ((LevelSelectRootViewModel)(ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            // Base initialization runs first, then the inspector values overwrite the model's
            // CurrentCategory and DisplayPopup.
            base.InitializeViewModel(model);
            var castModel = ((LevelSelectRootViewModel)(model));
            // The as-cast gives null instead of throwing when the fetched view model is of another
            // type.
            castModel.CurrentCategory = ((_CurrentCategory == null) ? null : (ViewService.FetchViewModel(_CurrentCategory) as CategoryViewModel));
            castModel.DisplayPopup = this._DisplayPopup;
        }

        public override void Bind() {
            base.Bind();

            if (this._BindCategoryGroups == true)
            {
                // Passes the source collection, the create, added and removed callbacks, the
                // parent transform and the view-first flag.
                this.BindToViewCollection(this.LevelSelectRoot.CategoryGroups, this.CategoryGroupsCreateView, this.CategoryGroupsAdded, this.CategoryGroupsRemoved, this._CategoryGroupsParent, this._CategoryGroupsViewFirst);
            }
            if (this._BindPages == true)
            {
                this.BindToViewCollection(this.LevelSelectRoot.Pages, this.PagesCreateView, this.PagesAdded, this.PagesRemoved, this._PagesParent, this._PagesViewFirst);
            }
        }
        
        /// <summary>
        /// The default just instantiates a view for the item's view model. Override this to change
        /// how each group's view is produced.
        /// </summary>
        public virtual ViewBase CategoryGroupsCreateView(ViewModel viewModel) {
            return this.InstantiateView(viewModel);
        }
        
        /// <summary>
        /// Empty hook. Override it to react after a group view has been added.
        /// </summary>
        public virtual void CategoryGroupsAdded(ViewBase view) {
        }
        
        public virtual void CategoryGroupsRemoved(ViewBase view) {
        }
        
        /// <summary>
        /// Same default as CategoryGroupsCreateView, applied to page view models.
        /// </summary>
        public virtual ViewBase PagesCreateView(ViewModel viewModel) {
            return this.InstantiateView(viewModel);
        }
        
        public virtual void PagesAdded(ViewBase view) {
        }
        
        public virtual void PagesRemoved(ViewBase view) {
        }
        
        /// <summary>
        /// Builds a fresh command, fills Sender with the bound view model and publishes it. The
        /// view model's own parameterless ExecuteInitCategories leaves Sender unset.
        /// </summary>
        public virtual void ExecuteInitCategories() {
            var signal = this.LevelSelectRoot.InitCategories;
            var command = new InitCategoriesCommand();
            command.Sender = this.LevelSelectRoot;
            signal.OnNext(command);
        }
        
        /// <summary>
        /// Overwrites any Sender already on the caller's command before publishing it.
        /// </summary>
        public virtual void ExecuteInitCategories(InitCategoriesCommand command) {
            command.Sender = this.LevelSelectRoot;
            this.LevelSelectRoot.InitCategories.OnNext(command);
        }
    }
}
