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
    /// Tracks block item view models and routes their placement score command.
    /// </summary>
    public class BlockPuzzleItemControllerBase : Controller
    {
        private IViewModelManager _BlockPuzzleItemViewModelManager;

        private BlockPuzzleRootViewModel _BlockPuzzleRoot;

        public BlockPuzzleItemControllerBase(){

        }

        [Inject("BlockPuzzleItem")]
        public IViewModelManager BlockPuzzleItemViewModelManager
        {
            get { return _BlockPuzzleItemViewModelManager; }
            set { _BlockPuzzleItemViewModelManager = value; }
        }
        /// <summary>
        /// This uses the same key as the root controller's manager, but here it resolves a
        /// BlockPuzzleRootViewModel rather than a manager.
        /// </summary>
        [Inject("BlockPuzzleRoot")]
        public BlockPuzzleRootViewModel BlockPuzzleRoot
        {
            get { return _BlockPuzzleRoot; }
            set { _BlockPuzzleRoot = value; }
        }
        public IEnumerable<BlockPuzzleItemViewModel> BlockPuzzleItemViewModels
        {
            get { return BlockPuzzleItemViewModelManager.OfType<BlockPuzzleItemViewModel>(); }
        }

        public override void Setup()
        {
            base.Setup();
        }
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeBlockPuzzleItem((BlockPuzzleItemViewModel)viewModel);
        }
        /// <summary>
        /// This can be used to create a BlockPuzzleItem ViewModel instance.
        /// </summary>
        public virtual BlockPuzzleItemViewModel CreateBlockPuzzleItem()
        {
            // Each call uses a new Guid string, so items never share an identifier.
            return (BlockPuzzleItemViewModel)Create(Guid.NewGuid().ToString());

        }
        /// <summary>
        /// IOC will create this instance for you.  This is the first step in the ViewModel Lifecycle.
        /// </summary>
        public override ViewModel CreateEmpty()
        {
            return new BlockPuzzleItemViewModel(EventAggregator);
        }
        /// <summary>
        /// This method is for initializing any handlers as well as base properties and overrides for the BlockPuzzleItemViewModel
        /// </summary>
        /// <param name="viewModel">The ViewModel that needs to be initialized</param>
        public virtual void InitializeBlockPuzzleItem( BlockPuzzleItemViewModel viewModel )
        {
            // BP_ItemPlaceScore is the only item command wired, and it is wired before the item is
            // registered.
            viewModel.BP_ItemPlaceScore.Action = BP_ItemPlaceScoreHandler;
            this.BlockPuzzleItemViewModelManager.Add( viewModel );
        }
        /// <summary>
        /// This will be called when the ViewModel is being disposed and before the ViewModel is deconstructed
        /// </summary>
        /// <param name="viewModel">BlockPuzzleItemViewModel</param>
        public override void DisposingViewModel( ViewModel viewModel )
        {
            base.DisposingViewModel( viewModel );
            this.BlockPuzzleItemViewModelManager.Remove( viewModel );
        }
        
        public virtual void BP_ItemPlaceScoreHandler(BP_ItemPlaceScoreCommand command)
        {
            // A Sender that is not a BlockPuzzleItemViewModel reaches BP_ItemPlaceScore as null.
            // The score is passed unchanged.
            this. BP_ItemPlaceScore(command.Sender as BlockPuzzleItemViewModel,command.Argument);
        }        
        public virtual void BP_ItemPlaceScore(  BlockPuzzleItemViewModel viewModel ,int arg) 
        {
        }
        
    }
}
