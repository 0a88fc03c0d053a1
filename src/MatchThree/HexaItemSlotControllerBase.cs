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
    /// Tracks item slot view models in the injected manager. Slots have no commands.
    /// </summary>
    public class HexaItemSlotControllerBase : Controller
    {
        private IViewModelManager _HexaItemSlotViewModelManager;

        public HexaItemSlotControllerBase(){

        }

        [Inject("HexaItemSlot")]
        public IViewModelManager HexaItemSlotViewModelManager
        {
            get { return _HexaItemSlotViewModelManager; }
            set { _HexaItemSlotViewModelManager = value; }
        }
        public IEnumerable<HexaItemSlotViewModel> HexaItemSlotViewModels
        {
            get { return HexaItemSlotViewModelManager.OfType<HexaItemSlotViewModel>(); }
        }

        public override void Setup()
        {
            base.Setup();
        }
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeHexaItemSlot((HexaItemSlotViewModel)viewModel);
        }
        /// <summary>
        /// This can be used to create a HexaItemSlot ViewModel instance.
        /// </summary>
        public virtual HexaItemSlotViewModel CreateHexaItemSlot()
        {
            return (HexaItemSlotViewModel)Create(Guid.NewGuid().ToString());

        }
        /// <summary>
        /// IOC will create this instance for you.  This is the first step in the ViewModel Lifecycle.
        /// </summary>
        public override ViewModel CreateEmpty()
        {
            return new HexaItemSlotViewModel(EventAggregator);
        }
        /// <summary>
        /// This method is for initializing any handlers as well as base properties and overrides for the HexaItemSlotViewModel
        /// </summary>
        /// <param name="viewModel">The ViewModel that needs to be initialized</param>
        public virtual void InitializeHexaItemSlot( HexaItemSlotViewModel viewModel )
        {
            this.HexaItemSlotViewModelManager.Add( viewModel );
        }
        /// <summary>
        /// This will be called when the ViewModel is being disposed and before the ViewModel is deconstructed
        /// </summary>
        /// <param name="viewModel">HexaItemSlotViewModel</param>
        public override void DisposingViewModel( ViewModel viewModel )
        {
            base.DisposingViewModel( viewModel );
            this.HexaItemSlotViewModelManager.Remove( viewModel );
        }
        
    }
}
