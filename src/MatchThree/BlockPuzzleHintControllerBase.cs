/*
 * Base controller for hint view models that keeps a named manager in step with their lifetimes.
 * Initialize casts the view model and registers it through InitializeBlockPuzzleHint, and
 * DisposingViewModel removes it, so BlockPuzzleHintViewModels lists only hints that were
 * initialized and not yet disposed. New hints get a fresh GUID string as their identifier, and
 * empty ones are built with the controller's event aggregator.
 */
using System;
using System.Linq;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
namespace MatchThree
{
    
    public class BlockPuzzleHintControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.IViewModelManager _BlockPuzzleHintViewModelManager;
        
        private BlockPuzzleRootViewModel _BlockPuzzleRoot;
        
        public BlockPuzzleHintControllerBase()
        {
        }
        
        /// <summary>
        /// Both dependencies are injected by name, "BlockPuzzleHint" and "BlockPuzzleRoot", so
        /// those keys must be registered in the container.
        /// </summary>
        [uFrame.IOC.Inject("BlockPuzzleHint")]
        public uFrame.MVVM.IViewModelManager BlockPuzzleHintViewModelManager
        {
            get
            {
                return this._BlockPuzzleHintViewModelManager;
            }
            set
            {
                this._BlockPuzzleHintViewModelManager = value;
            }
        }
        
        [uFrame.IOC.Inject("BlockPuzzleRoot")]
        public BlockPuzzleRootViewModel BlockPuzzleRoot
        {
            get
            {
                return this._BlockPuzzleRoot;
            }
            set
            {
                this._BlockPuzzleRoot = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<MatchThree.BlockPuzzleHintViewModel> BlockPuzzleHintViewModels
        {
            get
            {
                // OfType skips anything in the manager that is not a hint view model.
                return BlockPuzzleHintViewModelManager.OfType<BlockPuzzleHintViewModel>();
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The explicit cast throws InvalidCastException for any other view model type.
            InitializeBlockPuzzleHint(((BlockPuzzleHintViewModel)(viewModel)));
        }
        
        public virtual BlockPuzzleHintViewModel CreateBlockPuzzleHint()
        {
            return ((BlockPuzzleHintViewModel)(Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new BlockPuzzleHintViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeBlockPuzzleHint(BlockPuzzleHintViewModel viewModel)
        {
            BlockPuzzleHintViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            BlockPuzzleHintViewModelManager.Remove(viewModel);
        }
    }
}
