namespace MatchThree
{
    using UnityEngine;
    using System.Collections;
    using System;
    using System.Linq;
    using MatchThree;
    using uFrame.MVVM;
    using uFrame.Kernel;
    using uFrame.MVVM.Services;
    using uFrame.IOC;
    using UniRx;
    using UnityEngine.UI;
    using System.Collections.Generic;
    using UnityEngine.Serialization;

    /// <summary>
    /// Controller for MazeGameRootViewModel. Every view model it initializes stays in the injected
    /// "MazeGameRoot" manager until it is disposed.
    /// </summary>
    public class MazeGameRootControllerBase : GameRootBaseController
    {
        
        private IViewModelManager _MazeGameRootViewModelManager;
        
        /// <summary>
        /// Resolved by the name "MazeGameRoot". Tile and bug controllers use the same name to
        /// inject a MazeGameRootViewModel, and the member type tells the two apart.
        /// </summary>
        [Inject("MazeGameRoot")]
        public IViewModelManager MazeGameRootViewModelManager
        {
            get
            {
                return this._MazeGameRootViewModelManager;
            }
            set
            {
                this._MazeGameRootViewModelManager = value;
            }
        }

        public IEnumerable<MazeGameRootViewModel> MazeGameRootViewModels
        {
            get
            {
                // The type filter is lazy and is re-run on every enumeration, so it reflects the
                // manager's current contents.
                return this.MazeGameRootViewModelManager.OfType<MazeGameRootViewModel>();
            }
        }

        /// <summary>
        /// This method is called after the controller is injected.
        /// </summary>
        public override void Setup()
        {
            base.Setup();
        }

        /// <summary>
        /// This method is called for each new ViewModel.
        /// </summary>
        /// <param name="viewModel">The almost fully initialized ViewModel for the controller.</param>
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws if a view model of another type is passed to this controller.
            this.InitializeMazeGameRoot(((MazeGameRootViewModel)(viewModel)));
        }

        /// <summary>
        /// Create a type of MazeGameRoot with a new GUID.
        /// </summary>
        public virtual MazeGameRootViewModel CreateMazeGameRoot()
        {
            // A fresh GUID string is the identifier, so every call creates a distinct instance.
            return (MazeGameRootViewModel)this.Create(System.Guid.NewGuid().ToString());
        }

        /// <summary>
        /// Every time a ViewModel is created by the Controller it calls this method.  You can overload this method to return any ViewModel that inherits from ViewModel, or use it to assign any impelmentations that may differ.
        /// </summary>
        /// <returns>An empty instance of the viewmodel type</returns>
        public override ViewModel CreateEmpty()
        {
            // The view model gets this controller's event aggregator, so its commands and events
            // travel on the same bus.
            return new MazeGameRootViewModel(this.EventAggregator);
        }

        /// <summary>
        /// When a ViewModel is created or restored, this method is called to allow you to set up the ViewModel.
        /// </summary>
        /// <param name="viewModel"></param>
        public virtual void InitializeMazeGameRoot(MazeGameRootViewModel viewModel)
        {
            // Registration happens on both creation and restore, so the manager holds every live
            // root view model.
            this.MazeGameRootViewModelManager.Add(viewModel);
        }

        /// <summary>
        /// This method is called as the last step before the object is discarded.
        /// </summary>
        /// <param name="viewModel"></param>
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // The view model leaves the manager only after base disposal has run.
            this.MazeGameRootViewModelManager.Remove(viewModel);
        }
    }
}
