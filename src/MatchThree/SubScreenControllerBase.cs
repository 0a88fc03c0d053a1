/*
 * Controller for sub-screens. Each view model it initializes gets its Home and Back signals routed
 * to handlers and is added to the injected SubScreen manager, and it is removed from that manager
 * on disposal. The handlers pass the sender to the overridable Home and Back methods, which do
 * nothing here. The injected manager must be set before Initialize or disposal runs.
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
    public class SubScreenControllerBase : Controller
    {
        
        private IViewModelManager _SubScreenViewModelManager;

        private MainMenuRootViewModel _MainMenuRoot;

        [Inject("SubScreen")]
        public IViewModelManager SubScreenViewModelManager
        {
            get { return _SubScreenViewModelManager; }
            set { _SubScreenViewModelManager = value; }
        }

        [Inject("MainMenuRoot")]
        public MainMenuRootViewModel MainMenuRoot
        {
            get { return _MainMenuRoot; }
            set { _MainMenuRoot = value; }
        }

        /// <summary>
        /// Lists only the managed view models that are SubScreenViewModel instances.
        /// </summary>
        public IEnumerable<SubScreenViewModel> SubScreenViewModels
        {
            get { return SubScreenViewModelManager.OfType<SubScreenViewModel>(); }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Expects a SubScreenViewModel; for any other type the as cast gives null, and
            // InitializeSubScreen then fails when it sets the signal actions.
            InitializeSubScreen(viewModel as SubScreenViewModel);
        }

        public virtual SubScreenViewModel CreateSubScreen()
        {
            // A fresh GUID string is the identifier, so each call makes a distinct view model.
            return Create(Guid.NewGuid().ToString()) as SubScreenViewModel;

        }

        public override ViewModel CreateEmpty()
        {
            return new SubScreenViewModel(this.EventAggregator);
        }

        /// <summary>
        /// Sets up event handlers and wires events to command handlers
        /// </summary>
        public virtual void InitializeSubScreen(SubScreenViewModel viewModel)
        {
            viewModel.Home.Action = (HomeHandler);
            viewModel.Back.Action = (BackHandler);
            

            // This registration pairs with the removal in DisposingViewModel.
            SubScreenViewModelManager.Add(viewModel);

        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            SubScreenViewModelManager.Remove(viewModel);
        }

        public virtual void Home(SubScreenViewModel viewModel) { }

        public virtual void Back(SubScreenViewModel viewModel) { }

        public virtual void HomeHandler(HomeCommand command) {
            // Sender is passed on as the sub-screen; it becomes null if it is not a
            // SubScreenViewModel.
            this.Home(command.Sender as SubScreenViewModel);

        }

        public virtual void BackHandler(BackCommand command) {
            this.Back(command.Sender as SubScreenViewModel);

        }
        
    }
}
