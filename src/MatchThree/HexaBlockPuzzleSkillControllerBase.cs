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
    /// Tracks skill view models and routes their use command, which is also published for the
    /// root controller.
    /// </summary>
    public class HexaBlockPuzzleSkillControllerBase : Controller
    {
        private IViewModelManager _HexaBlockPuzzleSkillViewModelManager;

        public HexaBlockPuzzleSkillControllerBase(){

        }

        [Inject("HexaBlockPuzzleSkill")]
        public IViewModelManager HexaBlockPuzzleSkillViewModelManager
        {
            get { return _HexaBlockPuzzleSkillViewModelManager; }
            set { _HexaBlockPuzzleSkillViewModelManager = value; }
        }
        public IEnumerable<HexaBlockPuzzleSkillViewModel> HexaBlockPuzzleSkillViewModels
        {
            get { return HexaBlockPuzzleSkillViewModelManager.OfType<HexaBlockPuzzleSkillViewModel>(); }
        }

        public override void Setup()
        {
            base.Setup();
        }
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeHexaBlockPuzzleSkill((HexaBlockPuzzleSkillViewModel)viewModel);
        }
        /// <summary>
        /// This can be used to create a HexaBlockPuzzleSkill ViewModel instance.
        /// </summary>
        public virtual HexaBlockPuzzleSkillViewModel CreateHexaBlockPuzzleSkill()
        {
            return (HexaBlockPuzzleSkillViewModel)Create(Guid.NewGuid().ToString());

        }
        /// <summary>
        /// IOC will create this instance for you.  This is the first step in the ViewModel Lifecycle.
        /// </summary>
        public override ViewModel CreateEmpty()
        {
            return new HexaBlockPuzzleSkillViewModel(EventAggregator);
        }
        /// <summary>
        /// This method is for initializing any handlers as well as base properties and overrides for the HexaBlockPuzzleSkillViewModel
        /// </summary>
        /// <param name="viewModel">The ViewModel that needs to be initialized</param>
        public virtual void InitializeHexaBlockPuzzleSkill( HexaBlockPuzzleSkillViewModel viewModel )
        {
            viewModel.HB_SkillUse.Action = HB_SkillUseHandler;
            this.HexaBlockPuzzleSkillViewModelManager.Add( viewModel );
        }
        /// <summary>
        /// This will be called when the ViewModel is being disposed and before the ViewModel is deconstructed
        /// </summary>
        /// <param name="viewModel">HexaBlockPuzzleSkillViewModel</param>
        public override void DisposingViewModel( ViewModel viewModel )
        {
            base.DisposingViewModel( viewModel );
            this.HexaBlockPuzzleSkillViewModelManager.Remove( viewModel );
        }
        
        /// <summary>
        /// Empty hook to be overridden.
        /// </summary>
        public virtual void HB_SkillUse(  HexaBlockPuzzleSkillViewModel viewModel) 
        {
        }

        public virtual void HB_SkillUseHandler(HB_SkillUseCommand command)
        {
            this. HB_SkillUse(command.Sender as HexaBlockPuzzleSkillViewModel);
            // Published after the override runs; the root controller charges the price and acts
            // on the board.
            this.Publish(command);
        }        
        
    }
}
