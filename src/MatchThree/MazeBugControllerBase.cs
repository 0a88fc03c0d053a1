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
    /// Controller for MazeBugViewModel. It registers each bug in the "MazeBug" manager and gets the
    /// MazeGameRootViewModel injected. It wires no commands.
    /// </summary>
    public class MazeBugControllerBase : Controller
    {
        
        private IViewModelManager _MazeBugViewModelManager;
        
        private MazeGameRootViewModel _MazeGameRoot;
        
        [Inject("MazeBug")]
        public IViewModelManager MazeBugViewModelManager
        {
            get
            {
                return this._MazeBugViewModelManager;
            }
            set
            {
                this._MazeBugViewModelManager = value;
            }
        }

        /// <summary>
        /// The same name as the root controller's manager, but this member resolves a
        /// MazeGameRootViewModel, not a manager.
        /// </summary>
        [Inject("MazeGameRoot")]
        public MazeGameRootViewModel MazeGameRoot
        {
            get
            {
                return this._MazeGameRoot;
            }
            set
            {
                this._MazeGameRoot = value;
            }
        }

        public IEnumerable<MazeBugViewModel> MazeBugViewModels
        {
            get
            {
                // The type filter is lazy and is re-run on every enumeration, so it reflects bugs
                // added or removed since the last call.
                return this.MazeBugViewModelManager.OfType<MazeBugViewModel>();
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
            this.InitializeMazeBug(((MazeBugViewModel)(viewModel)));
        }

        /// <summary>
        /// Create a type of MazeBug with a new GUID.
        /// </summary>
        public virtual MazeBugViewModel CreateMazeBug()
        {
            // A fresh GUID string is the identifier, so every call creates a distinct bug.
            return (MazeBugViewModel)this.Create(System.Guid.NewGuid().ToString());
        }

        /// <summary>
        /// Every time a ViewModel is created by the Controller it calls this method.  You can overload this method to return any ViewModel that inherits from ViewModel, or use it to assign any impelmentations that may differ.
        /// </summary>
        /// <returns>An empty instance of the viewmodel type</returns>
        public override ViewModel CreateEmpty()
        {
            // The bug shares the controller's event aggregator, so its events go through the same
            // bus as the rest of the game.
            return new MazeBugViewModel(this.EventAggregator);
        }

        /// <summary>
        /// When a ViewModel is created or restored, this method is called to allow you to set up the ViewModel.
        /// </summary>
        /// <param name="viewModel"></param>
        public virtual void InitializeMazeBug(MazeBugViewModel viewModel)
        {
            // Registration happens on both creation and restore, so the manager holds every live
            // bug.
            this.MazeBugViewModelManager.Add(viewModel);
        }

        /// <summary>
        /// This method is called as the last step before the object is discarded.
        /// </summary>
        /// <param name="viewModel"></param>
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // The bug leaves the manager only after base disposal has run.
            this.MazeBugViewModelManager.Remove(viewModel);
        }
    }
}
