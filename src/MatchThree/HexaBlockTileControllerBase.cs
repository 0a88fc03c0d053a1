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
    /// Tracks hexa tile view models and routes their merge, make-7, value-up and eat commands to
    /// overridable methods.
    /// </summary>
    public class HexaBlockTileControllerBase : Controller
    {
        private IViewModelManager _HexaBlockTileViewModelManager;

        public HexaBlockTileControllerBase(){

        }

        [Inject("HexaBlockTile")]
        public IViewModelManager HexaBlockTileViewModelManager
        {
            get { return _HexaBlockTileViewModelManager; }
            set { _HexaBlockTileViewModelManager = value; }
        }
        public IEnumerable<HexaBlockTileViewModel> HexaBlockTileViewModels
        {
            get { return HexaBlockTileViewModelManager.OfType<HexaBlockTileViewModel>(); }
        }

        public override void Setup()
        {
            base.Setup();
        }
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeHexaBlockTile((HexaBlockTileViewModel)viewModel);
        }
        /// <summary>
        /// This can be used to create a HexaBlockTile ViewModel instance.
        /// </summary>
        public virtual HexaBlockTileViewModel CreateHexaBlockTile()
        {
            return (HexaBlockTileViewModel)Create(Guid.NewGuid().ToString());

        }
        /// <summary>
        /// IOC will create this instance for you.  This is the first step in the ViewModel Lifecycle.
        /// </summary>
        public override ViewModel CreateEmpty()
        {
            return new HexaBlockTileViewModel(EventAggregator);
        }
        /// <summary>
        /// This method is for initializing any handlers as well as base properties and overrides for the HexaBlockTileViewModel
        /// </summary>
        /// <param name="viewModel">The ViewModel that needs to be initialized</param>
        public virtual void InitializeHexaBlockTile( HexaBlockTileViewModel viewModel )
        {
            viewModel.HB_MergeTo.Action = HB_MergeToHandler;
            viewModel.HB_Make7Explode.Action = HB_Make7ExplodeHandler;
            viewModel.HB_Make7Affect.Action = HB_Make7AffectHandler;
            viewModel.HB_ValueUp.Action = HB_ValueUpHandler;
            viewModel.HB_Eat.Action = HB_EatHandler;
            this.HexaBlockTileViewModelManager.Add( viewModel );
        }
        /// <summary>
        /// This will be called when the ViewModel is being disposed and before the ViewModel is deconstructed
        /// </summary>
        /// <param name="viewModel">HexaBlockTileViewModel</param>
        public override void DisposingViewModel( ViewModel viewModel )
        {
            base.DisposingViewModel( viewModel );
            this.HexaBlockTileViewModelManager.Remove( viewModel );
        }
        
        public virtual void HB_MergeToHandler(HB_MergeToCommand command)
        {
            this. HB_MergeTo(command.Sender as HexaBlockTileViewModel,command.Argument);
        }        
        public virtual void HB_Make7ExplodeHandler(HB_Make7ExplodeCommand command)
        {
            this. HB_Make7Explode(command.Sender as HexaBlockTileViewModel);
        }        
        public virtual void HB_Make7AffectHandler(HB_Make7AffectCommand command)
        {
            this. HB_Make7Affect(command.Sender as HexaBlockTileViewModel);
        }        
        public virtual void HB_ValueUpHandler(HB_ValueUpCommand command)
        {
            this. HB_ValueUp(command.Sender as HexaBlockTileViewModel);
        }        
        public virtual void HB_EatHandler(HB_EatCommand command)
        {
            this. HB_Eat(command.Sender as HexaBlockTileViewModel);
        }        
        /// <summary>
        /// Empty hooks to be overridden.
        /// </summary>
        public virtual void HB_MergeTo(  HexaBlockTileViewModel viewModel ,MergeInput arg) 
        {
        }

        public virtual void HB_Make7Explode(  HexaBlockTileViewModel viewModel) 
        {
        }

        public virtual void HB_Make7Affect(  HexaBlockTileViewModel viewModel) 
        {
        }

        public virtual void HB_ValueUp(  HexaBlockTileViewModel viewModel) 
        {
        }

        public virtual void HB_Eat(  HexaBlockTileViewModel viewModel) 
        {
        }
        
    }
}
