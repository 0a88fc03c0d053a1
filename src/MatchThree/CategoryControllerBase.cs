/*
 * Manages category view models: it creates them, wires each one's CategorySelect command and keeps
 * the live ones in the injected "Category" view model manager. When Initialize runs for a view
 * model, InitializeCategory points the command's Action at CategorySelectHandler and registers the
 * view model. DisposingViewModel unregisters it again, so CategoryViewModels lists only view
 * models that have been initialized and not yet disposed. When the command runs, the handler first
 * calls the overridable CategorySelect hook and then publishes the command to other listeners.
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
    public class CategoryControllerBase : Controller
    {
        
        private IViewModelManager _CategoryViewModelManager;

        private LevelSelectRootViewModel _LevelSelectRoot;

        /// <summary>
        /// Gets or sets the CategoryViewModelManager instance.
        /// </summary>
        [Inject("Category")]
        public IViewModelManager CategoryViewModelManager
        {
            get { return _CategoryViewModelManager; }
            set { _CategoryViewModelManager = value; }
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
        /// Gets a list of CategoryViewModel instances.
        /// </summary>
        public IEnumerable<CategoryViewModel> CategoryViewModels
        {
            // OfType keeps only CategoryViewModel entries and is re-evaluated on every read, so
            // the list follows the manager's current contents.
            get { return CategoryViewModelManager.OfType<CategoryViewModel>(); }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The view model must be a CategoryViewModel; the as cast yields null for any other
            // type, and InitializeCategory dereferences it.
            InitializeCategory(viewModel as CategoryViewModel);
        }

        public virtual CategoryViewModel CreateCategory()
        {
            // A new GUID string is passed as the identifier, so each call asks Create for a
            // distinct id; the as cast gives null if Create returns another view model type.
            return Create(Guid.NewGuid().ToString()) as CategoryViewModel;

        }

        public override ViewModel CreateEmpty()
        {
            // The new view model shares this controller's EventAggregator, so its commands and
            // events go over the same bus.
            return new CategoryViewModel(this.EventAggregator);
        }

        /// <summary>
        /// Sets up event handlers and wires events to command handlers
        /// </summary>
        public virtual void InitializeCategory(CategoryViewModel viewModel)
        {
            // Assigning Action replaces any earlier action, so each execution of this view model's
            // CategorySelect goes to CategorySelectHandler.
            viewModel.CategorySelect.Action = (CategorySelectHandler);
            

            CategoryViewModelManager.Add(viewModel);

        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removal undoes the Add in InitializeCategory, so a disposed category drops out of
            // CategoryViewModels.
            CategoryViewModelManager.Remove(viewModel);
        }

        public virtual void CategorySelect(CategoryViewModel viewModel) { }

        public virtual void CategorySelectHandler(CategorySelectCommand command)
        {
            this.CategorySelect(command.Sender as CategoryViewModel);
            // The hook runs before Publish, so other subscribers get the command only after this
            // controller's own CategorySelect has finished.
            this.Publish(command);

        }
    }
}
