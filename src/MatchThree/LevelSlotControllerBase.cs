/*
 * Manages level-slot view models through the injected "LevelSlot" manager. When Initialize runs,
 * InitializeLevelSlot wires two commands, UpdateLevelSlotView and LevelSelect, to their handlers
 * and registers the slot, and DisposingViewModel removes it again. Each handler passes the sending
 * slot to an overridable hook. Only LevelSelect is then published to other listeners;
 * UpdateLevelSlotView stays inside this controller.
 */
using System;
using System.Linq;
using uFrame.MVVM;
using UniRx;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.Serialization;

namespace MatchThree
{
    public class LevelSlotControllerBase : Controller
    {
        
        private IViewModelManager _LevelSlotViewModelManager;

        private LevelSelectRootViewModel _LevelSelectRoot;

        /// <summary>
        /// Gets or sets the LevelSlotViewModelManager instance.
        /// </summary>
        [Inject("LevelSlot")]
        public IViewModelManager LevelSlotViewModelManager
        {
            get { return _LevelSlotViewModelManager; }
            set { _LevelSlotViewModelManager = value; }
        }

        /// <summary>
        /// Gets or sets the LevelSelectRootViewModel instance.
        /// </summary>
        [Inject("LevelSelectRoot")]
        public LevelSelectRootViewModel LevelSelectRoot
        {
            get { return _LevelSelectRoot; }
            set { _LevelSelectRoot = value; }
        }

        /// <summary>
        /// Gets a list of LevelSlotViewModel instances.
        /// </summary>
        public IEnumerable<LevelSlotViewModel> LevelSlotViewModels
        {
            // OfType filters the manager to slots and is re-evaluated each time the property is
            // read.
            get { return LevelSlotViewModelManager.OfType<LevelSlotViewModel>(); }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Non-slot view models arrive as null, and wiring their commands then fails.
            InitializeLevelSlot(viewModel as LevelSlotViewModel);
        }

        public virtual LevelSlotViewModel CreateLevelSlot()
        {
            // Each new slot is requested under a fresh GUID identifier.
            return Create(Guid.NewGuid().ToString()) as LevelSlotViewModel;

        }

        public override ViewModel CreateEmpty()
        {
            // The empty slot uses this controller's EventAggregator.
            return new LevelSlotViewModel(this.EventAggregator);
        }

        /// <summary>
        /// Sets up event handlers and wires events to command handlers
        /// </summary>
        public virtual void InitializeLevelSlot(LevelSlotViewModel viewModel)
        {
            // Both assignments replace any earlier actions, so each slot's commands route to this
            // controller's handlers.
            viewModel.UpdateLevelSlotView.Action = (UpdateLevelSlotViewHandler);
            viewModel.LevelSelect.Action = (LevelSelectHandler);
            

            LevelSlotViewModelManager.Add(viewModel);

        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // The slot leaves LevelSlotViewModels once it is disposed.
            LevelSlotViewModelManager.Remove(viewModel);
        }

        public virtual void UpdateLevelSlotView(LevelSlotViewModel viewModel) { }

        public virtual void LevelSelect(LevelSlotViewModel viewModel) { }

        public virtual void UpdateLevelSlotViewHandler(UpdateLevelSlotViewCommand command) {
            // This command is not published, so only this controller's hook reacts to it.
            this.UpdateLevelSlotView(command.Sender as LevelSlotViewModel);

        }
        public virtual void LevelSelectHandler(LevelSelectCommand command)
        {
            this.LevelSelect(command.Sender as LevelSlotViewModel);
            // The hook runs before Publish, so subscribers see a level selection only after this
            // controller has handled it.
            this.Publish(command);

        }
    }
}
