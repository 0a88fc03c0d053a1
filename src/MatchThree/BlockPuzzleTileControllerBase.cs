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
    /// Tracks board tile view models and routes their burst and place-to commands to overridable
    /// methods.
    /// </summary>
    public class BlockPuzzleTileControllerBase : Controller
    {
        private IViewModelManager _BlockPuzzleTileViewModelManager;

        private BlockPuzzleRootViewModel _BlockPuzzleRoot;

        public BlockPuzzleTileControllerBase(){

        }

        [Inject("BlockPuzzleTile")]
        public IViewModelManager BlockPuzzleTileViewModelManager
        {
            get { return _BlockPuzzleTileViewModelManager; }
            set { _BlockPuzzleTileViewModelManager = value; }
        }
        /// <summary>
        /// The shared root view model is injected under the same key the root controller uses for
        /// its manager.
        /// </summary>
        [Inject("BlockPuzzleRoot")]
        public BlockPuzzleRootViewModel BlockPuzzleRoot
        {
            get { return _BlockPuzzleRoot; }
            set { _BlockPuzzleRoot = value; }
        }
        public IEnumerable<BlockPuzzleTileViewModel> BlockPuzzleTileViewModels
        {
            get { return BlockPuzzleTileViewModelManager.OfType<BlockPuzzleTileViewModel>(); }
        }

        public override void Setup()
        {
            base.Setup();
        }
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeBlockPuzzleTile((BlockPuzzleTileViewModel)viewModel);
        }
        /// <summary>
        /// This can be used to create a BlockPuzzleTile ViewModel instance.
        /// </summary>
        public virtual BlockPuzzleTileViewModel CreateBlockPuzzleTile()
        {
            // Each call uses a new Guid string, so every tile gets a distinct identifier.
            return (BlockPuzzleTileViewModel)Create(Guid.NewGuid().ToString());

        }
        /// <summary>
        /// IOC will create this instance for you.  This is the first step in the ViewModel Lifecycle.
        /// </summary>
        public override ViewModel CreateEmpty()
        {
            return new BlockPuzzleTileViewModel(EventAggregator);
        }
        /// <summary>
        /// This method is for initializing any handlers as well as base properties and overrides for the BlockPuzzleTileViewModel
        /// </summary>
        /// <param name="viewModel">The ViewModel that needs to be initialized</param>
        public virtual void InitializeBlockPuzzleTile( BlockPuzzleTileViewModel viewModel )
        {
            // Both tile commands get their handlers before the tile is added to the manager.
            viewModel.BP_Burst.Action = BP_BurstHandler;
            viewModel.BP_PlaceTo.Action = BP_PlaceToHandler;
            this.BlockPuzzleTileViewModelManager.Add( viewModel );
        }
        /// <summary>
        /// This will be called when the ViewModel is being disposed and before the ViewModel is deconstructed
        /// </summary>
        /// <param name="viewModel">BlockPuzzleTileViewModel</param>
        public override void DisposingViewModel( ViewModel viewModel )
        {
            base.DisposingViewModel( viewModel );
            this.BlockPuzzleTileViewModelManager.Remove( viewModel );
        }
        
        public virtual void BP_BurstHandler(BP_BurstCommand command)
        {
            // The as cast turns a missing or foreign Sender into null. BP_Burst overrides must
            // tolerate that.
            this. BP_Burst(command.Sender as BlockPuzzleTileViewModel,command.Argument);
        }        
        public virtual void BP_PlaceToHandler(BP_PlaceToCommand command)
        {
            // As with burst, the view model may be null. The point is forwarded unchanged.
            this. BP_PlaceTo(command.Sender as BlockPuzzleTileViewModel,command.Argument);
        }        
        /// <summary>
        /// BP_Burst and BP_PlaceTo are empty hooks to be overridden.
        /// </summary>
        public virtual void BP_Burst(  BlockPuzzleTileViewModel viewModel ,int arg) 
        {
        }

        public virtual void BP_PlaceTo(  BlockPuzzleTileViewModel viewModel ,Point arg) 
        {
        }
        
    }
}
