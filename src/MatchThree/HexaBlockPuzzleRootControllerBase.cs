/*
 * Defines single-argument command types and the base controller for hexa block-puzzle root view
 * models. The controller creates each root with a fresh GUID identifier and routes its
 * HB_TweenScore command to a handler. It adds each initialized root to the injected
 * "HexaBlockPuzzleRoot" manager and removes it again on disposal. HB_TweenScore is an empty
 * virtual hook that derived controllers override to react to the command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;
using MatchThree;

namespace MatchThree

{
    /// <summary>
    /// Plain command payload holder; the setter stores the value unchanged.
    /// </summary>
    public class HB_DragOnCommand : ViewModelCommand
    {
        private Point _Argument;

        public Point Argument
        {
            get { return _Argument; }
            set
            {
                _Argument = value;
            }
        }
    }
    public class HB_PlaceOnCommand : ViewModelCommand
    {
        private Point _Argument;

        public Point Argument
        {
            get { return _Argument; }
            set
            {
                _Argument = value;
            }
        }
    }
    public class HB_MergeToCommand : ViewModelCommand
    {
        private MergeInput _Argument;

        public MergeInput Argument
        {
            get { return _Argument; }
            set
            {
                _Argument = value;
            }
        }
    }
    public class HB_ShowPlaceScoreCommand : ViewModelCommand
    {
        private int _Argument;

        public int Argument
        {
            get { return _Argument; }
            set
            {
                _Argument = value;
            }
        }
    }
    public class HB_MoveBackCommand : ViewModelCommand
    {
        private Vector3 _Argument;

        public Vector3 Argument
        {
            get { return _Argument; }
            set
            {
                _Argument = value;
            }
        }
    }
    public class HexaBlockPuzzleRootControllerBase : GameRootBaseController
    {
        
        private uFrame.MVVM.IViewModelManager _HexaBlockPuzzleRootViewModelManager;

        /// <summary>
        /// Resolved by the IOC container under the name "HexaBlockPuzzleRoot".
        /// </summary>
        [uFrame.IOC.Inject("HexaBlockPuzzleRoot")]
        public uFrame.MVVM.IViewModelManager  HexaBlockPuzzleRootViewModelManager
        {
            get { return _HexaBlockPuzzleRootViewModelManager; }		
            set { _HexaBlockPuzzleRootViewModelManager = value; }		
        }

		/// <summary>
		/// Filters the manager's entries down to hexa root view models.
		/// </summary>
		public System.Collections.Generic.IEnumerable<HexaBlockPuzzleRootViewModel> HexaBlockPuzzleRootViewModels
        {
            get { return HexaBlockPuzzleRootViewModelManager.OfType<HexaBlockPuzzleRootViewModel>(); }
        }
        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException if the view model is not a
            // HexaBlockPuzzleRootViewModel.
            InitializeHexaBlockPuzzleRoot((HexaBlockPuzzleRootViewModel)viewModel);
        }

        public virtual HexaBlockPuzzleRootViewModel CreateHexaBlockPuzzleRoot()
        {
            // Each root gets a new GUID string as its identifier, so identifiers do not repeat.
            return (HexaBlockPuzzleRootViewModel)Create(Guid.NewGuid().ToString());
        }
        public override ViewModel CreateEmpty()
        {
            // Supplies the bare view model wired to this controller's EventAggregator.
            return new HexaBlockPuzzleRootViewModel(EventAggregator);
        }

        public virtual void InitializeHexaBlockPuzzleRoot(HexaBlockPuzzleRootViewModel viewModel)
        {
            // The command action is assigned before the view model is registered, so an executed
            // HB_TweenScore reaches the handler.
            viewModel.HB_TweenScore.Action = HB_TweenScoreHandler;
            HexaBlockPuzzleRootViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removes the view model from the manager after base disposal so the
            // HexaBlockPuzzleRootViewModels enumeration stops including it.
            HexaBlockPuzzleRootViewModelManager.Remove(viewModel);
        }

        public virtual void HB_TweenScore(HexaBlockPuzzleRootViewModel viewModel)
        {
        }

        public virtual void HB_TweenScoreHandler(HB_TweenScoreCommand command)
        {
            // The 'as' cast passes null when the sender is not a hexa root view model.
            HB_TweenScore(command.Sender as HexaBlockPuzzleRootViewModel);
        }
    }
}
