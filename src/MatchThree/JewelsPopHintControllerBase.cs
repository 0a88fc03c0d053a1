/*
 * Keeps the injected "JewelsPopHint" view model manager in step with the hint view models this
 * controller handles. Initialize casts each incoming view model and registers it through
 * InitializeJewelsPopHint. DisposingViewModel removes it again after the base cleanup, so the
 * manager lists the hint models between those two calls. CreateJewelsPopHint asks the base Create
 * for an instance under a fresh GUID identifier, and CreateEmpty supplies the bare object built on
 * the controller's EventAggregator.
 */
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
    public class JewelsPopHintControllerBase : uFrame.MVVM.Controller
    {
        
        /// <summary>
        /// Filled by the container from the binding keyed "JewelsPopHint"; the enumeration, add and
        /// remove below all read it, so it must be set before any of them run.
        /// </summary>
        private uFrame.MVVM.IViewModelManager _JewelsPopHintViewModelManager;
        
        /// <summary>
        /// Root view model supplied by the container under the key "JewelsPopRoot".
        /// </summary>
        private JewelsPopRootViewModel _JewelsPopRoot;
        
        /// <summary>
        /// Generated from: Inject
        /// </summary>
        [uFrame.IOC.Inject("JewelsPopHint")]
        public uFrame.MVVM.IViewModelManager JewelsPopHintViewModelManager
        {
            get
            {
                return this._JewelsPopHintViewModelManager;
            }
            set
            {
                this._JewelsPopHintViewModelManager = value;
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
        /// Auto Complete: Generated from JewelsPopHintViewModel
        /// </summary>
        public System.Collections.Generic.IEnumerable<JewelsPopHintViewModel> JewelsPopHintViewModels
        {
            get
            {
                // Filters lazily on each enumeration, skipping any manager entry that is not a
                // hint view model.
                return this.JewelsPopHintViewModelManager.OfType<JewelsPopHintViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The direct cast throws InvalidCastException if a view model of another type reaches
            // this controller.
            this.InitializeJewelsPopHint(((JewelsPopHintViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Auto Complete: Create a new viewmodel, spawn it into the project and mark it dirty
        /// </summary>
        /// <returns>new view JewelsPopHintViewModel</returns>
        public virtual JewelsPopHintViewModel CreateJewelsPopHint()
        {
            // A new GUID string per call gives each created instance its own identifier.
            var viewModel = ((JewelsPopHintViewModel)(this.Create(Guid.NewGuid().ToString())));
            return viewModel;
        }
        
        /// <summary>
        /// Auto Complete: Create a new instance of JewelsPopHintViewModel
        /// </summary>
        /// <returns>A new unbound JewelsPopHintViewModel</returns>
        public override ViewModel CreateEmpty()
        {
            return new JewelsPopHintViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeJewelsPopHint(JewelsPopHintViewModel viewModel)
        {
            this.JewelsPopHintViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.JewelsPopHintViewModelManager.Remove(viewModel);
        }
    }
}
