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
    /// Controller for MazeGameBoardViewModel. It registers each board in the "MazeGameBoard"
    /// manager and routes MG_Move commands to MG_Move.
    /// </summary>
    public class MazeGameBoardControllerBase : GameBoardBaseController
    {
        
        private IViewModelManager _MazeGameBoardViewModelManager;
        
        [Inject("MazeGameBoard")]
        public IViewModelManager MazeGameBoardViewModelManager
        {
            get
            {
                return this._MazeGameBoardViewModelManager;
            }
            set
            {
                this._MazeGameBoardViewModelManager = value;
            }
        }

        public IEnumerable<MazeGameBoardViewModel> MazeGameBoardViewModels
        {
            get
            {
                // The type filter is lazy and is re-run on every enumeration.
                return this.MazeGameBoardViewModelManager.OfType<MazeGameBoardViewModel>();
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
            this.InitializeMazeGameBoard(((MazeGameBoardViewModel)(viewModel)));
        }

        /// <summary>
        /// Create a type of MazeGameBoard with a new GUID.
        /// </summary>
        public virtual MazeGameBoardViewModel CreateMazeGameBoard()
        {
            // A fresh GUID string is the identifier, so every call creates a distinct board.
            return (MazeGameBoardViewModel)this.Create(System.Guid.NewGuid().ToString());
        }

        /// <summary>
        /// Every time a ViewModel is created by the Controller it calls this method.  You can overload this method to return any ViewModel that inherits from ViewModel, or use it to assign any impelmentations that may differ.
        /// </summary>
        /// <returns>An empty instance of the viewmodel type</returns>
        public override ViewModel CreateEmpty()
        {
            // The board shares the controller's event aggregator, so its commands reach this
            // controller's handlers.
            return new MazeGameBoardViewModel(this.EventAggregator);
        }

        /// <summary>
        /// When a ViewModel is created or restored, this method is called to allow you to set up the ViewModel.
        /// </summary>
        /// <param name="viewModel"></param>
        public virtual void InitializeMazeGameBoard(MazeGameBoardViewModel viewModel)
        {
            // The handler is attached before registration, so no registered board has an unhandled
            // MG_Move.
            viewModel.MG_Move.Action = new System.Action<MG_MoveCommand>(this.MG_MoveHandler);
            this.MazeGameBoardViewModelManager.Add(viewModel);
        }

        /// <summary>
        /// This method is called as the last step before the object is discarded.
        /// </summary>
        /// <param name="viewModel"></param>
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // The board leaves the manager only after base disposal has run.
            this.MazeGameBoardViewModelManager.Remove(viewModel);
        }
        public virtual void MG_MoveHandler(MG_MoveCommand command)
        {
            // `as` yields null when Sender is not a MazeGameBoardViewModel, so MG_Move overrides
            // can receive a null viewModel.
            this.MG_Move((command.Sender as MazeGameBoardViewModel), command.Argument);
        }
        /// <summary>
        /// Empty hook. Override it to apply a move in direction arg to the given board.
        /// </summary>
        public virtual void MG_Move(MazeGameBoardViewModel viewModel, PointDirection arg)
        {
        }
    }
}
