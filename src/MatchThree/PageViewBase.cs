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


    /// <summary>
    /// The Base class for PageView
    /// </summary>
    public partial class PageViewBase : uFrame.MVVM.ViewBase
    {
        
        #region Fields
        /// <summary>
        /// Initial Active flag copied into the PageViewModel on initialization.
        /// </summary>
        [HideInInspector][SerializeField][UFGroup("View Model Properties")]
        public bool _Active;    
    #endregion
    #region Variant Fields
        /// <summary>
        /// FormerlySerializedAs keeps values saved under the older lowercase names, so scenes and
        /// prefabs still load their parent and flag; renaming again needs another such attribute.
        /// </summary>
        [HideInInspector][SerializeField][UFGroup("LevelSlots")][FormerlySerializedAs("_LevelSlotsparent")]
        protected Transform _LevelSlotsParent;
        [HideInInspector][SerializeField][UFGroup("LevelSlots")][FormerlySerializedAs("_LevelSlotsviewFirst")]
        protected bool _LevelSlotsViewFirst;
        /// <summary>
        /// When false, Bind skips the collection binding and no level slot views are created for
        /// this page.
        /// </summary>
        [HideInInspector][UFToggleGroup("LevelSlots")]
        public bool _BindLevelSlots = true;
    #endregion
    
        
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        public override Type ViewModelType
        {
            get { return typeof (PageViewModel); }
        }
        
        #region Properties
        public PageViewModel Page
        {
            get { return (PageViewModel)this.ViewModelObject; }
        }
        
        #endregion
        
        /// <summary>
        /// This method will initialize the view-models properties
        /// </summary>
        /// <param name="model">The view-model</param>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            // Base first, then the serialized Active value overwrites the model's.
            base.InitializeViewModel (model);
            var vmPage = (PageViewModel)model;
            vmPage.Active = this._Active;
        }
        
        /// <summary>
        /// Bind the Node to the container
        /// </summary>
        public override void Bind ()
        {
            base.Bind ();
            if (_BindLevelSlots)
            {
                // Creates a view per LevelSlotViewModel in Page.LevelSlots through
                // LevelSlotsCreateView, keeps them in step with the collection, and calls the
                // added and removed hooks; views go under _LevelSlotsParent.
                uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<LevelSlotViewModel>(this, Page.LevelSlots, LevelSlotsCreateView, LevelSlotsAdded, LevelSlotsRemoved, _LevelSlotsParent, _LevelSlotsViewFirst);
            }
        }
        #region CollectionChanged Methods
        /// <summary>
        /// This method will create the views for each LevelSlot.
        /// 
        /// You can override this method to change the type of instantiation
        /// </summary>
        /// <param name="viewModel">The LevelSlot to create a view for</param>
        /// <returns>New View for LevelSlot</returns>
        public virtual uFrame.MVVM.ViewBase LevelSlotsCreateView(uFrame.MVVM.ViewModel viewModel)
        {
            // Default framework instantiation for the given view-model; subclasses override this
            // to use a specific prefab.
            return InstantiateView(viewModel);
        }
        /// <summary>
        /// Called whenever an LevelSlot view is added. 
        /// </summary>
        /// <param name="view">The new view that was created</param>
        public virtual void LevelSlotsAdded(uFrame.MVVM.ViewBase view)
        {
        }
        
        /// <summary>
        /// Called whenever an LevelSlot view is removed. 
        /// </summary>
        /// <param name="view">The new view that was removed</param>
        public virtual void LevelSlotsRemoved(uFrame.MVVM.ViewBase view)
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
