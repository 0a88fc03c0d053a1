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
    /// Routes the board's spawn, drag, place and eat commands to overridable methods and tracks
    /// board view models in the injected manager.
    /// </summary>
    public class BlockPuzzleBoardControllerBase : GameBoardBaseController
    {
        private IViewModelManager _BlockPuzzleBoardViewModelManager;


        public BlockPuzzleBoardControllerBase(){

        }

        [Inject("BlockPuzzleBoard")]
        public IViewModelManager BlockPuzzleBoardViewModelManager
        {
            get { return _BlockPuzzleBoardViewModelManager; }
            set { _BlockPuzzleBoardViewModelManager = value; }
        }
        public IEnumerable<BlockPuzzleBoardViewModel> BlockPuzzleBoardViewModels
        {
            get { return BlockPuzzleBoardViewModelManager.OfType<BlockPuzzleBoardViewModel>(); }
        }

        public override void Setup()
        {
            base.Setup();
        }
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeBlockPuzzleBoard((BlockPuzzleBoardViewModel)viewModel);
        }
        /// <summary>
        /// This can be used to create a BlockPuzzleBoard ViewModel instance.
        /// </summary>
        public virtual BlockPuzzleBoardViewModel CreateBlockPuzzleBoard()
        {
            // A fresh Guid string is used as the identifier, so each created board is distinct.
            return (BlockPuzzleBoardViewModel)Create(Guid.NewGuid().ToString());

        }
        /// <summary>
        /// IOC will create this instance for you.  This is the first step in the ViewModel Lifecycle.
        /// </summary>
        public override ViewModel CreateEmpty()
        {
            return new BlockPuzzleBoardViewModel(EventAggregator);
        }
        /// <summary>
        /// This method is for initializing any handlers as well as base properties and overrides for the BlockPuzzleBoardViewModel
        /// </summary>
        /// <param name="viewModel">The ViewModel that needs to be initialized</param>
        public virtual void InitializeBlockPuzzleBoard( BlockPuzzleBoardViewModel viewModel )
        {
            // Only these four commands are wired here, before the model is added to the manager.
            viewModel.BP_Spawn.Action = BP_SpawnHandler;
            viewModel.BP_DragOn.Action = BP_DragOnHandler;
            viewModel.BP_PlaceOn.Action = BP_PlaceOnHandler;
            viewModel.BP_Eat.Action = BP_EatHandler;
            this.BlockPuzzleBoardViewModelManager.Add( viewModel );
        }
        /// <summary>
        /// This will be called when the ViewModel is being disposed and before the ViewModel is deconstructed
        /// </summary>
        /// <param name="viewModel">BlockPuzzleBoardViewModel</param>
        public override void DisposingViewModel( ViewModel viewModel )
        {
            base.DisposingViewModel( viewModel );
            // After removal, the board no longer appears in BlockPuzzleBoardViewModels.
            this.BlockPuzzleBoardViewModelManager.Remove( viewModel );
        }
        /// <summary>
        /// BP_Spawn and BP_Eat are empty hooks. Subclasses override them to act on the board.
        /// </summary>
        public virtual  void BP_Spawn( BlockPuzzleBoardViewModel viewModel)
        {
        }
        public virtual  void BP_Eat( BlockPuzzleBoardViewModel viewModel)
        {
        }        
        public virtual void BP_SpawnHandler(BP_SpawnCommand command)
        {
            this. BP_Spawn(command.Sender as BlockPuzzleBoardViewModel);
        }        
        public virtual void BP_DragOnHandler(BP_DragOnCommand command)
        {
            // Sender is cast with as, so a missing or foreign Sender arrives as a null view model.
            // The point is passed unchanged.
            this. BP_DragOn(command.Sender as BlockPuzzleBoardViewModel,command.Argument);
        }        
        public virtual void BP_PlaceOnHandler(BP_PlaceOnCommand command)
        {
            this. BP_PlaceOn(command.Sender as BlockPuzzleBoardViewModel,command.Argument);
        }        
        public virtual void BP_EatHandler(BP_EatCommand command)
        {
            this. BP_Eat(command.Sender as BlockPuzzleBoardViewModel);
        }        
        public virtual void BP_DragOn(  BlockPuzzleBoardViewModel viewModel ,Point arg) 
        {
        }

        public virtual void BP_PlaceOn(  BlockPuzzleBoardViewModel viewModel ,Point arg) 
        {
        }
        
    }
}
