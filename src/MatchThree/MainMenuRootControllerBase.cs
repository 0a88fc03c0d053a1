/*
 * Manages main menu root view models through the manager injected as MainMenuRoot. Create hands
 * out new ones, each with a fresh GUID identifier. Initialize runs the base step and then adds the
 * view model to the manager. Disposing removes it again after the base step.
 * MainMenuRootViewModels reads the manager back, filtered to that type.
 */
using System;
using System.Linq;
using uFrame.MVVM;
using UniRx;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.Serialization;

namespace MatchThree
{
    public class MainMenuRootControllerBase : Controller
    {
        
        private IViewModelManager _MainMenuRootViewModelManager;

        private MainMenuRootViewModel _MainMenuRoot;

        [Inject("MainMenuRoot")]
        public IViewModelManager MainMenuRootViewModelManager
        {
            get { return _MainMenuRootViewModelManager; }
            set { _MainMenuRootViewModelManager = value; }
        }

        [Inject("MainMenuRoot")]
        public MainMenuRootViewModel MainMenuRoot
        {
            get { return _MainMenuRoot; }
            set { _MainMenuRoot = value; }
        }

        public IEnumerable<MainMenuRootViewModel> MainMenuRootViewModels
        {
            get { return MainMenuRootViewModelManager.OfType<MainMenuRootViewModel>(); }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The as cast gives null for any other view model type, and that null is what
            // InitializeMainMenuRoot receives.
            InitializeMainMenuRoot(viewModel as MainMenuRootViewModel);
        }

        public virtual MainMenuRootViewModel CreateMainMenuRoot()
        {
            // A new GUID string per call keeps identifiers distinct, so two calls never ask for
            // the same view model by name.
            return Create(Guid.NewGuid().ToString()) as MainMenuRootViewModel;

        }

        public override ViewModel CreateEmpty()
        {
            return new MainMenuRootViewModel(this.EventAggregator);
        }

        public virtual void InitializeMainMenuRoot(MainMenuRootViewModel viewModel)
        {
            MainMenuRootViewModelManager.Add(viewModel);

        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Runs after the base disposal so the manager entry lives as long as the view model is
            // being torn down.
            MainMenuRootViewModelManager.Remove(viewModel);
        }
        
    }
}
