using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM.Bindings;
using DG.Tweening;


namespace MatchThree
{
    
    
    /// <summary>
    /// Generated from: Controller
    /// </summary>
    public class JewelsPopRootControllerBase : GameRootBaseController
    {
        
        private uFrame.MVVM.IViewModelManager _JewelsPopRootViewModelManager;
        
        /// <summary>
        /// Generated from: Inject
        /// </summary>
        [uFrame.IOC.Inject("JewelsPopRoot")]
        public uFrame.MVVM.IViewModelManager JewelsPopRootViewModelManager
        {
            get
            {
                return this._JewelsPopRootViewModelManager;
            }
            set
            {
                this._JewelsPopRootViewModelManager = value;
            }
        }
        
        /// <summary>
        /// Auto Complete: Generated from JewelsPopRootViewModel
        /// </summary>
        public System.Collections.Generic.IEnumerable<JewelsPopRootViewModel> JewelsPopRootViewModels
        {
            get
            {
                // Only entries of type JewelsPopRootViewModel are returned. Others in the manager
                // are skipped.
                return this.JewelsPopRootViewModelManager.OfType<JewelsPopRootViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws if the controller is handed any other view model type.
            this.InitializeJewelsPopRoot(((JewelsPopRootViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Auto Complete: Create a new viewmodel, spawn it into the project and mark it dirty
        /// </summary>
        /// <returns>new view JewelsPopRootViewModel</returns>
        public virtual JewelsPopRootViewModel CreateJewelsPopRoot()
        {
            // Each created view model gets a fresh GUID string as its identifier, so two calls
            // never share one.
            var viewModel = ((JewelsPopRootViewModel)(this.Create(Guid.NewGuid().ToString())));
            return viewModel;
        }
        
        /// <summary>
        /// Auto Complete: Create a new instance of JewelsPopRootViewModel
        /// </summary>
        /// <returns>A new unbound JewelsPopRootViewModel</returns>
        public override ViewModel CreateEmpty()
        {
            return new JewelsPopRootViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// Command actions are wired before the view model is registered, so anything found through
        /// the manager already has its handlers set. Overrides that skip the base call leave
        /// JP_Undo and JP_Continue without an action.
        /// </summary>
        public virtual void InitializeJewelsPopRoot(JewelsPopRootViewModel viewModel)
        {
            viewModel.JP_Undo.Action = this.JP_UndoHandler;
            viewModel.JP_Continue.Action = this.JP_ContinueHandler;
            this.JewelsPopRootViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removal mirrors the Add in InitializeJewelsPopRoot, which keeps the manager limited
            // to live view models.
            this.JewelsPopRootViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// Auto Complete: Command:JP_Undo
        /// Push command data and pass them back to the view model's Perform method
        /// </summary>
        /// <param name="viewModel">JewelsPopRootViewModel</param>
        public virtual void JP_Undo(JewelsPopRootViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Generated from: Command-JP_Undo
        /// Auto Complete: Command Handler will take the command parameter and 
        /// </summary>
        /// <param name="args">The command parameter</param>
        public virtual void JP_UndoHandler(JP_UndoCommand command)
        {
            // Perform the command
            JP_Undo(command.Sender as JewelsPopRootViewModel);
        }
        
        /// <summary>
        /// Generated from: Command-JP_Continue
        /// Auto Complete: Command Handler will take the command parameter and 
        /// </summary>
        /// <param name="args">The command parameter</param>
        public virtual void JP_ContinueHandler(JP_ContinueCommand command)
        {
            // Perform the command
            JP_Continue(command.Sender as JewelsPopRootViewModel, command.Argument);
        }
        
        /// <summary>
        /// Auto Complete: Command:JP_Continue
        /// Push command data and pass them back to the view model's Perform method
        /// </summary>
        /// <param name="viewModel">JewelsPopRootViewModel</param>
        public virtual void JP_Continue(JewelsPopRootViewModel viewModel, JewelsPopArcadeSave arg)
        {
        }
    }
}
