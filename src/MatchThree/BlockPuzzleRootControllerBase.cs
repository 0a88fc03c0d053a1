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
    /// Wires the root's BP_NextStage command to its handler and tracks every initialized root view
    /// model in the injected manager.
    /// </summary>
    public class BlockPuzzleRootControllerBase : GameRootBaseController
    {
        private IViewModelManager _BlockPuzzleRootViewModelManager;


        public BlockPuzzleRootControllerBase(){

        }

        [Inject("BlockPuzzleRoot")]
        public IViewModelManager BlockPuzzleRootViewModelManager
        {
            get { return _BlockPuzzleRootViewModelManager; }
            set { _BlockPuzzleRootViewModelManager = value; }
        }
        public IEnumerable<BlockPuzzleRootViewModel> BlockPuzzleRootViewModels
        {
            // Filters the manager by type. It is empty when none are registered, and throws if the
            // manager was never injected.
            get { return BlockPuzzleRootViewModelManager.OfType<BlockPuzzleRootViewModel>(); }
        }

        public override void Setup()
        {
            base.Setup();
        }
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeBlockPuzzleRoot((BlockPuzzleRootViewModel)viewModel);
        }
        /// <summary>
        /// This can be used to create a BlockPuzzleRoot ViewModel instance.
        /// </summary>
        public virtual BlockPuzzleRootViewModel CreateBlockPuzzleRoot()
        {
            // Each call uses a new Guid string as the identifier, so two created roots never share
            // one.
            return (BlockPuzzleRootViewModel)Create(Guid.NewGuid().ToString());

        }
        /// <summary>
        /// IOC will create this instance for you.  This is the first step in the ViewModel Lifecycle.
        /// </summary>
        public override ViewModel CreateEmpty()
        {
            return new BlockPuzzleRootViewModel(EventAggregator);
        }
        /// <summary>
        /// This method is for initializing any handlers as well as base properties and overrides for the BlockPuzzleRootViewModel
        /// </summary>
        /// <param name="viewModel">The ViewModel that needs to be initialized</param>
        public virtual void InitializeBlockPuzzleRoot( BlockPuzzleRootViewModel viewModel )
        {
            // The handler is attached before the view model is registered, so a registered model
            // always has its command wired.
            viewModel.BP_NextStage.Action = BP_NextStageHandler;
            this.BlockPuzzleRootViewModelManager.Add( viewModel );
        }
        /// <summary>
        /// This will be called when the ViewModel is being disposed and before the ViewModel is deconstructed
        /// </summary>
        /// <param name="viewModel">BlockPuzzleRootViewModel</param>
        public override void DisposingViewModel( ViewModel viewModel )
        {
            // The base disposal runs first; the model is then dropped from the manager and no
            // longer appears in BlockPuzzleRootViewModels.
            base.DisposingViewModel( viewModel );
            this.BlockPuzzleRootViewModelManager.Remove( viewModel );
        }
        public virtual  void BP_NextStage( BlockPuzzleRootViewModel viewModel)
        {
        }        
        public virtual void BP_NextStageHandler(BP_NextStageCommand command)
        {
            // The as cast yields null when Sender is missing or of another type, so overrides of
            // BP_NextStage must allow a null view model.
            this. BP_NextStage(command.Sender as BlockPuzzleRootViewModel);
        }
        
    }
}
