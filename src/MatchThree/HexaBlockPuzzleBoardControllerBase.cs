using System;
using uFrame.MVVM;
using uFrame.IOC;
using System.Linq;
using uFrame.Kernel;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace MatchThree
{
    /// <summary>
    /// Routes the board's spawn, drag, place, test, undo and hint-timer commands to overridable
    /// methods and tracks board view models in the injected manager.
    /// </summary>
    public class HexaBlockPuzzleBoardControllerBase : GameBoardBaseController
    {
        private IViewModelManager _HexaBlockPuzzleBoardViewModelManager;


        public HexaBlockPuzzleBoardControllerBase(){

        }

        [Inject("HexaBlockPuzzleBoard")]
        public IViewModelManager HexaBlockPuzzleBoardViewModelManager
        {
            get { return _HexaBlockPuzzleBoardViewModelManager; }
            set { _HexaBlockPuzzleBoardViewModelManager = value; }
        }
        public IEnumerable<HexaBlockPuzzleBoardViewModel> HexaBlockPuzzleBoardViewModels
        {
            get { return HexaBlockPuzzleBoardViewModelManager.OfType<HexaBlockPuzzleBoardViewModel>(); }
        }

        public override void Setup()
        {
            base.Setup();
        }
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeHexaBlockPuzzleBoard((HexaBlockPuzzleBoardViewModel)viewModel);
        }
        /// <summary>
        /// This can be used to create a HexaBlockPuzzleBoard ViewModel instance.
        /// </summary>
        public virtual HexaBlockPuzzleBoardViewModel CreateHexaBlockPuzzleBoard()
        {
            return (HexaBlockPuzzleBoardViewModel)Create(Guid.NewGuid().ToString());

        }
        /// <summary>
        /// IOC will create this instance for you.  This is the first step in the ViewModel Lifecycle.
        /// </summary>
        public override ViewModel CreateEmpty()
        {
            return new HexaBlockPuzzleBoardViewModel(EventAggregator);
        }
        /// <summary>
        /// This method is for initializing any handlers as well as base properties and overrides for the HexaBlockPuzzleBoardViewModel
        /// </summary>
        /// <param name="viewModel">The ViewModel that needs to be initialized</param>
        public virtual void InitializeHexaBlockPuzzleBoard( HexaBlockPuzzleBoardViewModel viewModel )
        {
            viewModel.HB_Spawn.Action = HB_SpawnHandler;
            viewModel.HB_DragOn.Action = HB_DragOnHandler;
            viewModel.HB_PlaceOn.Action = HB_PlaceOnHandler;
            viewModel.HB_Test.Action = HB_TestHandler;
            viewModel.HB_Undo.Action = HB_UndoHandler;
            viewModel.HB_WaitToHint.Action = HB_WaitToHintHandler;
            this.HexaBlockPuzzleBoardViewModelManager.Add( viewModel );
        }
        /// <summary>
        /// This will be called when the ViewModel is being disposed and before the ViewModel is deconstructed
        /// </summary>
        /// <param name="viewModel">HexaBlockPuzzleBoardViewModel</param>
        public override void DisposingViewModel( ViewModel viewModel )
        {
            base.DisposingViewModel( viewModel );
            this.HexaBlockPuzzleBoardViewModelManager.Remove( viewModel );
        }
        /// <summary>
        /// Empty hooks. Subclasses override them to act on the board.
        /// </summary>
        public virtual  void HB_Spawn( HexaBlockPuzzleBoardViewModel viewModel)
        {
        }
        public virtual  void HB_Test( HexaBlockPuzzleBoardViewModel viewModel)
        {
        }
        public virtual  void HB_Undo( HexaBlockPuzzleBoardViewModel viewModel)
        {
        }
        public virtual  void HB_WaitToHint( HexaBlockPuzzleBoardViewModel viewModel)
        {
        }
        public virtual void HB_SpawnHandler(HB_SpawnCommand command)
        {
            this. HB_Spawn(command.Sender as HexaBlockPuzzleBoardViewModel);
        }        
        public virtual void HB_DragOnHandler(HB_DragOnCommand command)
        {
            this. HB_DragOn(command.Sender as HexaBlockPuzzleBoardViewModel,command.Argument);
        }        
        public virtual void HB_PlaceOnHandler(HB_PlaceOnCommand command)
        {
            this. HB_PlaceOn(command.Sender as HexaBlockPuzzleBoardViewModel,command.Argument);
        }        
        public virtual void HB_TestHandler(HB_TestCommand command)
        {
            this. HB_Test(command.Sender as HexaBlockPuzzleBoardViewModel);
        }        
        public virtual void HB_UndoHandler(HB_UndoCommand command)
        {
            this. HB_Undo(command.Sender as HexaBlockPuzzleBoardViewModel);
        }        
        public virtual void HB_WaitToHintHandler(HB_WaitToHintCommand command)
        {
            this. HB_WaitToHint(command.Sender as HexaBlockPuzzleBoardViewModel);
        }        
        public virtual void HB_DragOn(  HexaBlockPuzzleBoardViewModel viewModel ,Point arg) 
        {
        }

        public virtual void HB_PlaceOn(  HexaBlockPuzzleBoardViewModel viewModel ,Point arg) 
        {
        }
        
    }
}
