/*
 * Main-menu screen view. It copies two Inspector toggles into each new MenuScreenViewModel.
 * Activation and in/out animation come from SubScreenView, and Bind adds nothing of its own.
 */
namespace MatchThree
{
    using UnityEngine;
    using System;
    using MatchThree;
    using uFrame.MVVM;
    using uFrame.Kernel;
    using uFrame.MVVM.Services;
    using uFrame.IOC;
    using UniRx;
    using UnityEngine.UI;
    using UnityEngine.Serialization;

    public class MenuScreenViewBase : SubScreenView
    {


        /// <summary>
        /// Hidden but serialized; it is read only once, when InitializeViewModel seeds SoundEnable
        /// on a new view model.
        /// </summary>
        [SerializeField,HideInInspector]
        [UFGroup("View Model Properties")]
        public bool _SoundEnable;
        [UFGroup("View Model Properties"),HideInInspector,SerializeField]
        public bool _MusicEnable;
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
                return typeof(MenuScreenViewModel);
            }
        }

        /// <summary>
        /// The cast depends on the view being bound to the type that ViewModelType returns.
        /// </summary>
        public MenuScreenViewModel MenuScreen
        {
            get { return (MenuScreenViewModel)ViewModelObject; }
        }

        /// <summary>
        /// This method is called for new ViewModels to allow you to initialize it.
        /// </summary>
        /// <param name="model">The view model.</param>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            // The base call runs first so the inherited IsActive is seeded before the menu's own
            // fields.
            base.InitializeViewModel(model);
            var viewModel = ((MenuScreenViewModel)model);
            viewModel.SoundEnable = _SoundEnable;
            viewModel.MusicEnable = _MusicEnable;
        }

        public override void Bind()
        {
            base.Bind();
        }




    }
}
