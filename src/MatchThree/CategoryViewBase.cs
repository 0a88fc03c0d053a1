/*
 * Base view for a category tile. When the view initializes its model, it copies
 * inspector-serialized defaults into a CategoryViewModel and exposes that model as Category.
 * Selection becomes a CategorySelectCommand, sent with the model as Sender on the model's
 * CategorySelect stream to whatever subscribes there.
 */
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
    using System.ComponentModel;


    /// <summary>
    /// The Base class for CategoryView
    /// </summary>
    public partial class CategoryViewBase : uFrame.MVVM.ViewBase
    {
        
        #region Fields
        /// <summary>
        /// Serialized defaults. Whenever InitializeViewModel runs, each of these overwrites the
        /// matching view-model property, including _Descriptor, which may be null.
        /// </summary>
        [SerializeField][HideInInspector][UFGroup("View Model Properties")]
        public int _Id;
        [SerializeField][HideInInspector][UFGroup("View Model Properties")]
        public CategoryBase _Descriptor;
        [SerializeField][HideInInspector][UFGroup("View Model Properties")]
        public bool _IsUnlocked;
        [SerializeField][HideInInspector][UFGroup("View Model Properties")]
        public int _Progress;
        [SerializeField][HideInInspector][UFGroup("View Model Properties")]
        public CategoryPlayMode _PlayMode;
        [HideInInspector][SerializeField][UFGroup("View Model Properties")]
        public bool _Active;
        [HideInInspector][SerializeField][UFGroup("View Model Properties")]
        public int _GroupId;    
    #endregion
    
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// Tells the framework which view-model type this view expects; the Category cast depends
        /// on it.
        /// </summary>
        public override Type ViewModelType
        {
            get { return typeof (CategoryViewModel); }
        }
        
        #region Properties
        /// <summary>
        /// Direct cast of the bound model: a null ViewModelObject gives null, and a model of any
        /// other type throws InvalidCastException.
        /// </summary>
        public CategoryViewModel Category
        {
            get { return (CategoryViewModel)this.ViewModelObject; }
        }
        
        #endregion
        
        /// <summary>
        /// This method will initialize the view-models properties
        /// </summary>
        /// <param name="model">The view-model</param>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel (model);
            // A model that is not a CategoryViewModel throws here, before any property is copied.
            var vmCategory = (CategoryViewModel)model;
            vmCategory.Id = this._Id;
            vmCategory.Descriptor = this._Descriptor;
            vmCategory.IsUnlocked = this._IsUnlocked;
            vmCategory.Progress = this._Progress;
            vmCategory.PlayMode = this._PlayMode;
            vmCategory.Active = this._Active;
            vmCategory.GroupId = this._GroupId;
        }
        
        /// <summary>
        /// Bind the Node to the container
        /// </summary>
        public override void Bind ()
        {
            base.Bind ();
        }
        #region Command Executers
        /// <summary>
        /// Builds a fresh command and stamps this view's model as Sender so handlers know which
        /// category was chosen. It then pushes the command through the model's CategorySelect
        /// observable.
        /// </summary>
        public virtual void ExecuteCategorySelect()
        {
            var cmd = new CategorySelectCommand();
            // Set the cmd parameters here
            cmd.Sender = this.Category;
            this.Category.CategorySelect.OnNext(cmd);
        }
        
        /// <summary>
        /// Overload for a caller-built command. Other data the caller set is kept, but Sender is
        /// always replaced with this view's model.
        /// </summary>
        public virtual void ExecuteCategorySelect(CategorySelectCommand command)
        {
            command.Sender = this.Category;
            this.Category.CategorySelect.OnNext(command);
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
