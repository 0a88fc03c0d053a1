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
    public class JewelsPopItemControllerBase : uFrame.MVVM.Controller
    {
        
        private uFrame.MVVM.IViewModelManager _JewelsPopItemViewModelManager;
        
        /// <summary>
        /// The root view model is resolved under the same name, JewelsPopRoot, that the root
        /// controller uses for its manager. The two differ in type.
        /// </summary>
        private JewelsPopRootViewModel _JewelsPopRoot;
        
        /// <summary>
        /// Generated from: Inject
        /// </summary>
        [uFrame.IOC.Inject("JewelsPopItem")]
        public uFrame.MVVM.IViewModelManager JewelsPopItemViewModelManager
        {
            get
            {
                return this._JewelsPopItemViewModelManager;
            }
            set
            {
                this._JewelsPopItemViewModelManager = value;
            }
        }
        
        /// <summary>
        /// Generated from: Inject
        /// </summary>
        [uFrame.IOC.Inject("JewelsPopRoot")]
        public JewelsPopRootViewModel JewelsPopRoot
        {
            get
            {
                return this._JewelsPopRoot;
            }
            set
            {
                this._JewelsPopRoot = value;
            }
        }
        
        /// <summary>
        /// Auto Complete: Generated from JewelsPopItemViewModel
        /// </summary>
        public System.Collections.Generic.IEnumerable<JewelsPopItemViewModel> JewelsPopItemViewModels
        {
            get
            {
                return this.JewelsPopItemViewModelManager.OfType<JewelsPopItemViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws for any view model that is not a JewelsPopItemViewModel.
            this.InitializeJewelsPopItem(((JewelsPopItemViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Auto Complete: Create a new viewmodel, spawn it into the project and mark it dirty
        /// </summary>
        /// <returns>new view JewelsPopItemViewModel</returns>
        public virtual JewelsPopItemViewModel CreateJewelsPopItem()
        {
            var viewModel = ((JewelsPopItemViewModel)(this.Create(Guid.NewGuid().ToString())));
            return viewModel;
        }
        
        /// <summary>
        /// Auto Complete: Create a new instance of JewelsPopItemViewModel
        /// </summary>
        /// <returns>A new unbound JewelsPopItemViewModel</returns>
        public override ViewModel CreateEmpty()
        {
            return new JewelsPopItemViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeJewelsPopItem(JewelsPopItemViewModel viewModel)
        {
            // JP_ItemBurst is the only command on items. It is wired before the item is
            // registered.
            viewModel.JP_ItemBurst.Action = this.JP_ItemBurstHandler;
            this.JewelsPopItemViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Undoes the Add made in InitializeJewelsPopItem.
            this.JewelsPopItemViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// Generated from: Command-JP_ItemBurst
        /// Auto Complete: Command Handler will take the command parameter and 
        /// </summary>
        /// <param name="args">The command parameter</param>
        public virtual void JP_ItemBurstHandler(JP_ItemBurstCommand command)
        {
            // Perform the command
            JP_ItemBurst(command.Sender as JewelsPopItemViewModel, command.Argument);
        }
        
        /// <summary>
        /// Auto Complete: Command:JP_ItemBurst
        /// Push command data and pass them back to the view model's Perform method
        /// </summary>
        /// <param name="viewModel">JewelsPopItemViewModel</param>
        public virtual void JP_ItemBurst(JewelsPopItemViewModel viewModel, int arg)
        {
        }
    }
}
