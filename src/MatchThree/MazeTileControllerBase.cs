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
    /// Controller for MazeTileViewModel. It registers each tile in the "MazeTile" manager, gets the
    /// MazeGameRootViewModel injected, and routes MazeTileTest commands.
    /// </summary>
    public class MazeTileControllerBase : Controller
    {
        
        private IViewModelManager _MazeTileViewModelManager;
        
        private MazeGameRootViewModel _MazeGameRoot;
        
        [Inject("MazeTile")]
        public IViewModelManager MazeTileViewModelManager
        {
            get
            {
                return this._MazeTileViewModelManager;
            }
            set
            {
                this._MazeTileViewModelManager = value;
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

        public IEnumerable<MazeTileViewModel> MazeTileViewModels
        {
            get
            {
                // The type filter is lazy and is re-run on every enumeration.
                return this.MazeTileViewModelManager.OfType<MazeTileViewModel>();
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
            this.InitializeMazeTile(((MazeTileViewModel)(viewModel)));
        }

        /// <summary>
        /// Create a type of MazeTile with a new GUID.
        /// </summary>
        public virtual MazeTileViewModel CreateMazeTile()
        {
            // A fresh GUID string is the identifier, so every call creates a distinct tile.
            return (MazeTileViewModel)this.Create(System.Guid.NewGuid().ToString());
        }

        /// <summary>
        /// Every time a ViewModel is created by the Controller it calls this method.  You can overload this method to return any ViewModel that inherits from ViewModel, or use it to assign any impelmentations that may differ.
        /// </summary>
        /// <returns>An empty instance of the viewmodel type</returns>
        public override ViewModel CreateEmpty()
        {
            // The tile shares the controller's event aggregator, so its commands reach this
            // controller's handlers.
            return new MazeTileViewModel(this.EventAggregator);
        }

        /// <summary>
        /// When a ViewModel is created or restored, this method is called to allow you to set up the ViewModel.
        /// </summary>
        /// <param name="viewModel"></param>
        public virtual void InitializeMazeTile(MazeTileViewModel viewModel)
        {
            // The handler is attached before registration, so no registered tile has an unhandled
            // MazeTileTest.
            viewModel.MazeTileTest.Action = new System.Action<MazeTileTestCommand>(this.MazeTileTestHandler);
            this.MazeTileViewModelManager.Add(viewModel);
        }

        /// <summary>
        /// This method is called as the last step before the object is discarded.
        /// </summary>
        /// <param name="viewModel"></param>
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // The tile leaves the manager only after base disposal has run.
            this.MazeTileViewModelManager.Remove(viewModel);
        }
        /// <summary>
        /// Empty hook called by MazeTileTestHandler. Overrides can receive a null viewModel.
        /// </summary>
        public virtual void MazeTileTest(MazeTileViewModel viewModel)
        {
        }
        public virtual void MazeTileTestHandler(MazeTileTestCommand command)
        {
            // `as` yields null when Sender is not a MazeTileViewModel.
            this.MazeTileTest((command.Sender as MazeTileViewModel));
        }
    }
}
