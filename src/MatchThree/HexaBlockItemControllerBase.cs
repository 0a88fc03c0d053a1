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
    /// Tracks hexa item view models and routes their place-score, rotate and move-back commands.
    /// </summary>
    public class HexaBlockItemControllerBase : Controller
    {
        private IViewModelManager _HexaBlockItemViewModelManager;

        public HexaBlockItemControllerBase(){

        }

        [Inject("HexaBlockItem")]
        public IViewModelManager HexaBlockItemViewModelManager
        {
            get { return _HexaBlockItemViewModelManager; }
            set { _HexaBlockItemViewModelManager = value; }
        }
        public IEnumerable<HexaBlockItemViewModel> HexaBlockItemViewModels
        {
            get { return HexaBlockItemViewModelManager.OfType<HexaBlockItemViewModel>(); }
        }

        public override void Setup()
        {
            base.Setup();
        }
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeHexaBlockItem((HexaBlockItemViewModel)viewModel);
        }
        /// <summary>
        /// This can be used to create a HexaBlockItem ViewModel instance.
        /// </summary>
        public virtual HexaBlockItemViewModel CreateHexaBlockItem()
        {
            return (HexaBlockItemViewModel)Create(Guid.NewGuid().ToString());

        }
        /// <summary>
        /// IOC will create this instance for you.  This is the first step in the ViewModel Lifecycle.
        /// </summary>
        public override ViewModel CreateEmpty()
        {
            return new HexaBlockItemViewModel(EventAggregator);
        }
        /// <summary>
        /// This method is for initializing any handlers as well as base properties and overrides for the HexaBlockItemViewModel
        /// </summary>
        /// <param name="viewModel">The ViewModel that needs to be initialized</param>
        public virtual void InitializeHexaBlockItem( HexaBlockItemViewModel viewModel )
        {
            viewModel.HB_ShowPlaceScore.Action = HB_ShowPlaceScoreHandler;
            viewModel.HB_Rotate.Action = HB_RotateHandler;
            viewModel.HB_MoveBack.Action = HB_MoveBackHandler;
            this.HexaBlockItemViewModelManager.Add( viewModel );
        }
        /// <summary>
        /// This will be called when the ViewModel is being disposed and before the ViewModel is deconstructed
        /// </summary>
        /// <param name="viewModel">HexaBlockItemViewModel</param>
        public override void DisposingViewModel( ViewModel viewModel )
        {
            base.DisposingViewModel( viewModel );
            this.HexaBlockItemViewModelManager.Remove( viewModel );
        }
        
        public virtual void HB_ShowPlaceScoreHandler(HB_ShowPlaceScoreCommand command)
        {
            this. HB_ShowPlaceScore(command.Sender as HexaBlockItemViewModel,command.Argument);
        }        
        public virtual void HB_RotateHandler(HB_RotateCommand command)
        {
            this. HB_Rotate(command.Sender as HexaBlockItemViewModel);
        }        
        public virtual void HB_MoveBackHandler(HB_MoveBackCommand command)
        {
            this. HB_MoveBack(command.Sender as HexaBlockItemViewModel,command.Argument);
        }        
        /// <summary>
        /// Empty hooks to be overridden.
        /// </summary>
        public virtual void HB_ShowPlaceScore(  HexaBlockItemViewModel viewModel ,int arg) 
        {
        }

        public virtual void HB_Rotate(  HexaBlockItemViewModel viewModel) 
        {
        }

        public virtual void HB_MoveBack(  HexaBlockItemViewModel viewModel ,Vector3 arg) 
        {
        }
        
    }
}
