/*
 * Tracks item tile view models in the manager that the container injects under
 * "JewelsPopItemTile". A view model enters the manager when Initialize casts it and passes it to
 * InitializeJewelsPopItemTile. It leaves in DisposingViewModel once the base controller has
 * handled disposal. CreateJewelsPopItemTile goes through the base Create with a new GUID as
 * identifier, while CreateEmpty only constructs the object on the shared EventAggregator and adds
 * it to no manager.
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
    public class JewelsPopItemTileControllerBase : uFrame.MVVM.Controller
    {
        
        /// <summary>
        /// Manager bound to the "JewelsPopItemTile" key; it is null until injection, and the query,
        /// add and remove calls below all depend on it.
        /// </summary>
        private uFrame.MVVM.IViewModelManager _JewelsPopItemTileViewModelManager;
        
        /// <summary>
        /// Root view model resolved from the "JewelsPopRoot" key.
        /// </summary>
        private JewelsPopRootViewModel _JewelsPopRoot;
        
        /// <summary>
        /// Generated from: Inject
        /// </summary>
        [uFrame.IOC.Inject("JewelsPopItemTile")]
        public uFrame.MVVM.IViewModelManager JewelsPopItemTileViewModelManager
        {
            get
            {
                return this._JewelsPopItemTileViewModelManager;
            }
            set
            {
                this._JewelsPopItemTileViewModelManager = value;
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
        /// Auto Complete: Generated from JewelsPopItemTileViewModel
        /// </summary>
        public System.Collections.Generic.IEnumerable<JewelsPopItemTileViewModel> JewelsPopItemTileViewModels
        {
            get
            {
                // OfType re-runs over the manager every time the sequence is enumerated, returning
                // only tile view models.
                return this.JewelsPopItemTileViewModelManager.OfType<JewelsPopItemTileViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Throws on the cast when given a view model that is not a JewelsPopItemTileViewModel.
            this.InitializeJewelsPopItemTile(((JewelsPopItemTileViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Auto Complete: Create a new viewmodel, spawn it into the project and mark it dirty
        /// </summary>
        /// <returns>new view JewelsPopItemTileViewModel</returns>
        public virtual JewelsPopItemTileViewModel CreateJewelsPopItemTile()
        {
            var viewModel = ((JewelsPopItemTileViewModel)(this.Create(Guid.NewGuid().ToString())));
            return viewModel;
        }
        
        /// <summary>
        /// Auto Complete: Create a new instance of JewelsPopItemTileViewModel
        /// </summary>
        /// <returns>A new unbound JewelsPopItemTileViewModel</returns>
        public override ViewModel CreateEmpty()
        {
            return new JewelsPopItemTileViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeJewelsPopItemTile(JewelsPopItemTileViewModel viewModel)
        {
            // Because adding happens here, a model is tracked only after Initialize runs, not when
            // CreateEmpty builds it.
            this.JewelsPopItemTileViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removal follows base.DisposingViewModel, so the model is still in the manager while
            // the base disposal runs.
            this.JewelsPopItemTileViewModelManager.Remove(viewModel);
        }
    }
}
