/*
 * Manages the level-select root view model through the injected "LevelSelectRoot" manager. When
 * Initialize runs, InitializeLevelSelectRoot points the InitCategories command at its handler and
 * registers the view model, and DisposingViewModel removes it again. The handler only calls the
 * overridable InitCategories hook and does not publish the command, unlike the select handlers in
 * the category and level-slot controllers. The manager and the root view model are both injected
 * under the same name but as different types.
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
    public class LevelSelectRootControllerBase : Controller
    {
        
        private IViewModelManager _LevelSelectRootViewModelManager;

        private LevelSelectRootViewModel _LevelSelectRoot;

        /// <summary>
        /// Gets or sets the LevelSelectRootViewModelManager instance.
        /// </summary>
        [Inject("LevelSelectRoot")]
        public IViewModelManager LevelSelectRootViewModelManager
        {
            get { return _LevelSelectRootViewModelManager; }
            set { _LevelSelectRootViewModelManager = value; }
        }

        /// <summary>
        /// Gets or sets the LevelSelectRootViewModel instance.
        /// </summary>
        [Inject("LevelSelectRoot")]
        public LevelSelectRootViewModel LevelSelectRoot
        {
            get { return _LevelSelectRoot; }
            set { _LevelSelectRoot = value; }
        }

        /// <summary>
        /// Gets a list of LevelSelectRootViewModel instances.
        /// </summary>
        public IEnumerable<LevelSelectRootViewModel> LevelSelectRootViewModels
        {
            // The list is rebuilt from the manager on each read and skips entries of other types.
            get { return LevelSelectRootViewModelManager.OfType<LevelSelectRootViewModel>(); }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // A view model of any other type becomes null through the as cast and fails when
            // InitializeLevelSelectRoot dereferences it.
            InitializeLevelSelectRoot(viewModel as LevelSelectRootViewModel);
        }

        public virtual LevelSelectRootViewModel CreateLevelSelectRoot()
        {
            // Each call passes a new GUID string as the identifier.
            return Create(Guid.NewGuid().ToString()) as LevelSelectRootViewModel;

        }

        public override ViewModel CreateEmpty()
        {
            // The bare instance shares this controller's EventAggregator.
            return new LevelSelectRootViewModel(this.EventAggregator);
        }

        /// <summary>
        /// Sets up event handlers and wires events to command handlers
        /// </summary>
        public virtual void InitializeLevelSelectRoot(LevelSelectRootViewModel viewModel)
        {
            // Assigning Action replaces any earlier action, so each run of InitCategories goes to
            // InitCategoriesHandler.
            viewModel.InitCategories.Action = (InitCategoriesHandler);
            

            LevelSelectRootViewModelManager.Add(viewModel);

        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removing here undoes the registration done during initialization.
            LevelSelectRootViewModelManager.Remove(viewModel);
        }

        public virtual void InitCategories(LevelSelectRootViewModel viewModel) { }

        public virtual void InitCategoriesHandler(InitCategoriesCommand command) {
            // The sender is cast to the root view model, and a sender of another type reaches the
            // hook as null.
            this.InitCategories(command.Sender as LevelSelectRootViewModel);

        }
        
    }
}
