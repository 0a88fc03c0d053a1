/*
 * Base view for subscreens bound to a SubScreenViewModel. Inspector toggles decide which bindings
 * Bind creates. IsActive changes are routed to the overridable IsActiveChanged, and the Home and
 * Back buttons feed the view model's Home and Back commands. The ExecuteHome and ExecuteBack
 * overloads push commands onto those same streams with the view model set as Sender, so handlers
 * can tell which subscreen issued them.
 */
namespace MatchThree
{
    using UnityEngine;
    using System;
    using MatchThree;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.Kernel;
    using uFrame.MVVM.Services;
    using uFrame.IOC;
    using UniRx;
    using UnityEngine.UI;
    using UnityEngine.Serialization;

    public class SubScreenViewBase : uFrame.MVVM.ViewBase
    {


        /// <summary>
        /// Seeds the view model's IsActive only when it is first initialised; after that the value
        /// flows from the model to the view through the binding.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField,HideInInspector]
        public bool _IsActive;
        /// <summary>
        /// FormerlySerializedAs keeps Inspector values that were saved under the older field name.
        /// </summary>
        [SerializeField,HideInInspector,FormerlySerializedAs("_IsActiveonlyWhenChanged")]
        [UFGroup("IsActive")]
        protected bool _IsActiveOnlyWhenChanged;
        [HideInInspector,FormerlySerializedAs("_Homebutton"),SerializeField]
        [UFGroup("Home")]
        protected Button _HomeButton;
        [SerializeField,FormerlySerializedAs("_Backbutton")]
        [UFGroup("Back")]
        [HideInInspector]
        protected Button _BackButton;

        /// <summary>
        /// Each flag defaults to true; clearing one makes Bind skip the matching binding.
        /// </summary>
        [HideInInspector, UFToggleGroup("IsActive")]
        public bool _BindIsActive = true;
        [HideInInspector, UFToggleGroup("Home")]
        public bool _BindHome = true;
        [HideInInspector, UFToggleGroup("Back")]
        public bool _BindBack = true;

        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }

        public override Type ViewModelType
        {
            get
            {
                return typeof(SubScreenViewModel);
            }
        }

        public SubScreenViewModel SubScreen
        {
            get { return (SubScreenViewModel)ViewModelObject; }
        }

        /// <summary>
        /// This method is called for new ViewModels to allow you to initialize it.
        /// </summary>
        /// <param name="model">The view model.</param>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel(model);
            // Runs after the base call; the cast assumes the model matches ViewModelType.
            var viewModel = ((SubScreenViewModel)model);
            viewModel.IsActive = _IsActive;
        }

        public override void Bind()
        {
            base.Bind();

            if (_BindIsActive)
            {
                // _IsActiveOnlyWhenChanged is passed through as the binding's only-when-changed
                // flag.
                this.BindProperty(SubScreen.IsActiveProperty, IsActiveChanged, _IsActiveOnlyWhenChanged);
            }
            if (_BindHome)
            {
                this.BindButtonToCommand(_HomeButton, SubScreen.Home);
            }
            if (_BindBack)
            {
                this.BindButtonToCommand(_BackButton, SubScreen.Back);
            }
        }
        public virtual void IsActiveChanged(bool arg1)
        {
        }
        public virtual void ExecuteHome()
        {
            // Sender is set so controller handlers that read command.Sender receive this
            // subscreen's view model.
            SubScreen.Home.OnNext(new HomeCommand() { Sender = SubScreen});
        }
        public virtual void ExecuteBack()
        {
            SubScreen.Back.OnNext(new BackCommand() { Sender = SubScreen});
        }
 

        /// <summary>
        /// Any Sender already on the command is overwritten with this view's view model before it
        /// is pushed.
        /// </summary>
        public virtual void ExecuteHome(HomeCommand command) 
        {
            command.Sender = SubScreen;
            SubScreen.Home.OnNext(command);
        }

        public virtual void ExecuteBack(BackCommand command) 
        {
            command.Sender = SubScreen;
            SubScreen.Back.OnNext(command);
        }


    }
}
