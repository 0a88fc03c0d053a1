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
    public class JewelsPopBoardControllerBase : GameBoardBaseController
    {
        
        private uFrame.MVVM.IViewModelManager _JewelsPopBoardViewModelManager;
        
        /// <summary>
        /// Generated from: Inject
        /// </summary>
        [uFrame.IOC.Inject("JewelsPopBoard")]
        public uFrame.MVVM.IViewModelManager JewelsPopBoardViewModelManager
        {
            get
            {
                return this._JewelsPopBoardViewModelManager;
            }
            set
            {
                this._JewelsPopBoardViewModelManager = value;
            }
        }
        
        /// <summary>
        /// Auto Complete: Generated from JewelsPopBoardViewModel
        /// </summary>
        public System.Collections.Generic.IEnumerable<JewelsPopBoardViewModel> JewelsPopBoardViewModels
        {
            get
            {
                return this.JewelsPopBoardViewModelManager.OfType<JewelsPopBoardViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws for any view model that is not a JewelsPopBoardViewModel.
            this.InitializeJewelsPopBoard(((JewelsPopBoardViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Auto Complete: Create a new viewmodel, spawn it into the project and mark it dirty
        /// </summary>
        /// <returns>new view JewelsPopBoardViewModel</returns>
        public virtual JewelsPopBoardViewModel CreateJewelsPopBoard()
        {
            // A new GUID string is used as the identifier for every board that is created.
            var viewModel = ((JewelsPopBoardViewModel)(this.Create(Guid.NewGuid().ToString())));
            return viewModel;
        }
        
        /// <summary>
        /// Auto Complete: Create a new instance of JewelsPopBoardViewModel
        /// </summary>
        /// <returns>A new unbound JewelsPopBoardViewModel</returns>
        public override ViewModel CreateEmpty()
        {
            return new JewelsPopBoardViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// Wires all three board commands to their handlers, then registers the board. An override
        /// that skips the base call leaves the commands with no action.
        /// </summary>
        public virtual void InitializeJewelsPopBoard(JewelsPopBoardViewModel viewModel)
        {
            viewModel.JP_ClickOn.Action = this.JP_ClickOnHandler;
            viewModel.JP_DoUndo.Action = this.JP_DoUndoHandler;
            viewModel.JP_UpdateBoard.Action = this.JP_UpdateBoardHandler;
            this.JewelsPopBoardViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Undoes the Add made in InitializeJewelsPopBoard.
            this.JewelsPopBoardViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// Auto Complete: Command:JP_DoUndo
        /// Push command data and pass them back to the view model's Perform method
        /// </summary>
        /// <param name="viewModel">JewelsPopBoardViewModel</param>
        public virtual void JP_DoUndo(JewelsPopBoardViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Auto Complete: Command:JP_UpdateBoard
        /// Push command data and pass them back to the view model's Perform method
        /// </summary>
        /// <param name="viewModel">JewelsPopBoardViewModel</param>
        public virtual void JP_UpdateBoard(JewelsPopBoardViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Generated from: Command-JP_ClickOn
        /// Auto Complete: Command Handler will take the command parameter and 
        /// </summary>
        /// <param name="args">The command parameter</param>
        public virtual void JP_ClickOnHandler(JP_ClickOnCommand command)
        {
            // Perform the command
            JP_ClickOn(command.Sender as JewelsPopBoardViewModel, command.Argument);
        }
        
        /// <summary>
        /// Generated from: Command-JP_DoUndo
        /// Auto Complete: Command Handler will take the command parameter and 
        /// </summary>
        /// <param name="args">The command parameter</param>
        public virtual void JP_DoUndoHandler(JP_DoUndoCommand command)
        {
            // Perform the command
            JP_DoUndo(command.Sender as JewelsPopBoardViewModel);
        }
        
        /// <summary>
        /// Generated from: Command-JP_UpdateBoard
        /// Auto Complete: Command Handler will take the command parameter and 
        /// </summary>
        /// <param name="args">The command parameter</param>
        public virtual void JP_UpdateBoardHandler(JP_UpdateBoardCommand command)
        {
            // Perform the command
            JP_UpdateBoard(command.Sender as JewelsPopBoardViewModel);
        }
        
        /// <summary>
        /// Auto Complete: Command:JP_ClickOn
        /// Push command data and pass them back to the view model's Perform method
        /// </summary>
        /// <param name="viewModel">JewelsPopBoardViewModel</param>
        public virtual void JP_ClickOn(JewelsPopBoardViewModel viewModel, Point arg)
        {
        }
    }
}
