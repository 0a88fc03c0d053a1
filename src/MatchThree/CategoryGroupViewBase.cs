#pragma warning disable CS1591
#pragma warning disable CS0067
#pragma warning disable CS0108
#pragma warning disable CS0618
#pragma warning disable CS0649
namespace MatchThree
{
    using System;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.Bindings;
    using uFrame.Kernel;
    using UniRx;
    using UnityEngine;
    using UnityEngine.Serialization;
    using System.ComponentModel;


    /// <summary>
    /// The Base class for CategoryGroupView
    /// </summary>
    public partial class CategoryGroupViewBase : uFrame.MVVM.ViewBase
    {
        
        #region Fields
        /// <summary>
        /// Initial Name and GroupId copied into the CategoryGroupViewModel on initialization.
        /// </summary>
        [HideInInspector][SerializeField][UFGroup("View Model Properties")]
        public string _Name;
        [HideInInspector][SerializeField][UFGroup("View Model Properties")]
        public int _GroupId;    
    #endregion
    #region Variant Fields
        /// <summary>
        /// FormerlySerializedAs keeps values saved under the older lowercase names, so existing
        /// scenes and prefabs keep their categories parent and flag.
        /// </summary>
        [HideInInspector][SerializeField][UFGroup("Categories")][FormerlySerializedAs("_Categoriesparent")]
        protected Transform _CategoriesParent;
        [HideInInspector][SerializeField][UFGroup("Categories")][FormerlySerializedAs("_CategoriesviewFirst")]
        protected bool _CategoriesViewFirst;
        /// <summary>
        /// When false, Bind skips the categories binding and no category views are created for this
        /// group.
        /// </summary>
        [HideInInspector][UFToggleGroup("Categories")]
        public bool _BindCategories = true;
    #endregion
    
        
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// Tells the base view which view-model type to create; the CategoryGroup cast depends on
        /// this.
        /// </summary>
        public override Type ViewModelType
        {
            get { return typeof (CategoryGroupViewModel); }
        }
        
        #region Properties
        public CategoryGroupViewModel CategoryGroup
        {
            // Throws InvalidCastException if the bound view-model has another type; null before
            // binding.
            get { return (CategoryGroupViewModel)this.ViewModelObject; }
        }
        
        #endregion
        
        /// <summary>
        /// This method will initialize the view-models properties
        /// </summary>
        /// <param name="model">The view-model</param>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            // Base first, then the serialized values overwrite the model's Name and GroupId.
            base.InitializeViewModel (model);
            var vmCategoryGroup = (CategoryGroupViewModel)model;
            vmCategoryGroup.Name = this._Name;
            vmCategoryGroup.GroupId = this._GroupId;
        }
        
        /// <summary>
        /// Bind the Node to the container
        /// </summary>
        public override void Bind ()
        {
            base.Bind ();
            if (_BindCategories)
            {
                // One view per CategoryViewModel in CategoryGroup.Categories, created through
                // CategoriesCreateView and kept in step with the collection; views go under
                // _CategoriesParent.
                uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<CategoryViewModel>(this, CategoryGroup.Categories, CategoriesCreateView, CategoriesAdded, CategoriesRemoved, _CategoriesParent, _CategoriesViewFirst);
            }
        }
        #region CollectionChanged Methods
        /// <summary>
        /// This method will create the views for each Category.
        /// 
        /// You can override this method to change the type of instantiation
        /// </summary>
        /// <param name="viewModel">The Category to create a view for</param>
        /// <returns>New View for Category</returns>
        public virtual uFrame.MVVM.ViewBase CategoriesCreateView(uFrame.MVVM.ViewModel viewModel)
        {
            // Default framework instantiation; override to choose a prefab.
            return InstantiateView(viewModel);
        }
        /// <summary>
        /// Called whenever an Category view is added. 
        /// </summary>
        /// <param name="view">The new view that was created</param>
        public virtual void CategoriesAdded(uFrame.MVVM.ViewBase view)
        {
        }
        
        /// <summary>
        /// Called whenever an Category view is removed. 
        /// </summary>
        /// <param name="view">The new view that was removed</param>
        public virtual void CategoriesRemoved(uFrame.MVVM.ViewBase view)
        {
        }
        #endregion
        #region State Bindings
        #region EnterStates
        #endregion
        
        #region ExitStates
        #endregion
        #endregion
    }
}
