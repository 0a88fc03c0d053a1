/*
 * Manages page view models through the injected "Page" manager. Initialize casts the view model
 * and passes it to InitializePage, which only registers it, because a page has no commands to
 * wire. DisposingViewModel removes it again, so PageViewModels lists the pages that are currently
 * live. CreatePage asks for a new instance under a fresh GUID id.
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
    public class PageControllerBase : Controller
    {
        
        private IViewModelManager _PageViewModelManager;

        private LevelSelectRootViewModel _LevelSelectRoot;

        /// <summary>
        /// Gets or sets the PageViewModelManager instance.
        /// </summary>
        [Inject("Page")]
        public IViewModelManager PageViewModelManager
        {
            get { return _PageViewModelManager; }
            set { _PageViewModelManager = value; }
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
        /// Gets a list of PageViewModel instances.
        /// </summary>
        public IEnumerable<PageViewModel> PageViewModels
        {
            // Entries of other types are skipped, and the sequence is rebuilt on every read.
            get { return PageViewModelManager.OfType<PageViewModel>(); }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // A non-page view model becomes null through the as cast and fails in the Add inside
            // InitializePage.
            InitializePage(viewModel as PageViewModel);
        }

        public virtual PageViewModel CreatePage()
        {
            return Create(Guid.NewGuid().ToString()) as PageViewModel;

        }

        public override ViewModel CreateEmpty()
        {
            // The empty page shares this controller's EventAggregator.
            return new PageViewModel(this.EventAggregator);
        }

        /// <summary>
        /// Sets up event handlers and wires events to command handlers
        /// </summary>
        public virtual void InitializePage(PageViewModel viewModel)
        {

            PageViewModelManager.Add(viewModel);

        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // The base cleanup runs first, then the page is removed from the manager.
            PageViewModelManager.Remove(viewModel);
        }
    }
}
