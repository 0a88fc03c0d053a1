/*
 * Manages category-group view models through the injected "CategoryGroup" view model manager. It
 * follows the same lifecycle as the other controllers here: Initialize casts and passes the view
 * model to InitializeCategoryGroup, which only registers it, because this view model has no
 * commands to wire. DisposingViewModel removes the view model again, so CategoryGroupViewModels
 * reflects the groups that are currently live. CreateCategoryGroup requests a new instance under a
 * fresh GUID id.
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
    public class CategoryGroupControllerBase : Controller
    {
        
        private IViewModelManager _CategoryGroupViewModelManager;

        private LevelSelectRootViewModel _LevelSelectRoot;

        /// <summary>
        /// Gets or sets the CategoryGroupViewModelManager instance.
        /// </summary>
        [Inject("CategoryGroup")]
        public IViewModelManager CategoryGroupViewModelManager
        {
            get { return _CategoryGroupViewModelManager; }
            set { _CategoryGroupViewModelManager = value; }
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
        /// Gets a list of CategoryGroupViewModel instances.
        /// </summary>
        public IEnumerable<CategoryGroupViewModel> CategoryGroupViewModels
        {
            // Filtering with OfType skips entries of other types, and the result is rebuilt each
            // time the property is read.
            get { return CategoryGroupViewModelManager.OfType<CategoryGroupViewModel>(); }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Any view model that is not a CategoryGroupViewModel reaches InitializeCategoryGroup
            // as null and fails when it is added.
            InitializeCategoryGroup(viewModel as CategoryGroupViewModel);
        }

        public virtual CategoryGroupViewModel CreateCategoryGroup()
        {
            return Create(Guid.NewGuid().ToString()) as CategoryGroupViewModel;

        }

        public override ViewModel CreateEmpty()
        {
            // The empty instance gets this controller's EventAggregator, so it publishes on the
            // same bus.
            return new CategoryGroupViewModel(this.EventAggregator);
        }

        /// <summary>
        /// Sets up event handlers and wires events to command handlers
        /// </summary>
        public virtual void InitializeCategoryGroup(CategoryGroupViewModel viewModel)
        {

            CategoryGroupViewModelManager.Add(viewModel);

        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // The base cleanup runs first, and then the group leaves the manager that Initialize
            // added it to.
            CategoryGroupViewModelManager.Remove(viewModel);
        }
    }
}
