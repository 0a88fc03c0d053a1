#pragma warning disable CS1591
#pragma warning disable CS0067
#pragma warning disable CS0108
namespace MatchThree
{
    using System;
    using uFrame.MVVM.Services;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.Kernel;
    using UniRx;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;

    #region Properties
    #region LeaderBoardRootViewModel
    #endregion
    #region LeaderBoardItemViewModel
    #endregion
    #endregion
    #region Commands

    public partial class UpdateCommand : uFrame.MVVM.ViewModelCommand
    {
    }

    #endregion

    #region Controllers
    #region LeaderBoardRootController

    /// <summary>
    /// The base class for the LeaderBoardRootController This class is 
    /// inherited by the LeaderBoardRootController class, which should 
    /// be used to add any user code changes and modifications.
    /// </summary>
    public abstract partial class LeaderBoardRootControllerBase : uFrame.MVVM.Controller
    {
        /// <summary>
        /// Manager holding every LeaderBoardRootViewModel this controller registers.
        /// </summary>
        private uFrame.MVVM.IViewModelManager _LeaderBoardRootViewModelManager;
        /// <summary>
        /// The holder property for `LeaderBoardRootViewModel` view-model
        /// </summary>
        /// <remarks>Bound to the [Inject('LeaderBoardRoot')] container property as Setter Injection</remarks>
        [uFrame.IOC.Inject("LeaderBoardRoot")]
        public uFrame.MVVM.IViewModelManager LeaderBoardRootViewModelManager
        {
            get { return _LeaderBoardRootViewModelManager; }
            set { _LeaderBoardRootViewModelManager = value; }
        }
        private LeaderBoardRootViewModel _LeaderBoardRoot;
        /// <summary>
        /// The Cached reference to the current view-model being controlled by this controller instance
        /// </summary>
        /// <remarks>
        /// Bound to the "LeaderBoardRoot" container property as Setter Injection
		/// </remarks>
        [uFrame.IOC.Inject("LeaderBoardRoot")]
        public LeaderBoardRootViewModel LeaderBoardRoot
        {
            get { return _LeaderBoardRoot; }
            set { _LeaderBoardRoot = value; }
        }
        /// <summary>
        /// Returns a collection of all LeaderBoardRootViewModel view-models being controlled by this controller
		/// Can be used to iterate through all of the items controlled by this view-model.
        /// </summary>
        public System.Collections.Generic.IEnumerable<LeaderBoardRootViewModel> LeaderBoardRootViewModels
        {
            get
            {
                // Filters the manager's contents by type; reading this before the manager is
                // injected fails.
                return LeaderBoardRootViewModelManager.OfType<LeaderBoardRootViewModel>();
            }
         }
        /// <summary>
        /// This method will bind the service signals to our view-model signals.  This method is called when the controller instance is instantiated. 
		/// Use this method to configure your services for your view-models.
        /// </summary>
        public override void Setup()
        {
            base.Setup();
        }
        
        /// <summary>
        /// This method will automatically run when the controller has instantiated and the e.ViewModel has been resolved.
		/// You can override this method to properly initialize your view-models.
        /// </summary>
        /// <param name="viewModel">The e.ViewModel for the view-model that has been resolved.</param>
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            // Throws InvalidCastException if a view-model of another type is passed.
            base.Initialize(viewModel);
            this.InitializeLeaderBoardRoot((MatchThree.LeaderBoardRootViewModel)viewModel);
        }
        
        /// <summary>
        /// This method will create a new instance of LeaderBoardRootViewModel
        /// </summary>
        public virtual LeaderBoardRootViewModel CreateLeaderBoardRoot()
        {
            // A new GUID as identifier gives every created root a distinct id.
            return (LeaderBoardRootViewModel)Create(System.Guid.NewGuid().ToString());
        }
        /// <summary>
        /// This method will return a new LeaderBoardRootViewModel instance that has not been registered to AddData yet.  	
		/// This method is called when Commands are executed on the controller
        /// </summary>
        /// <returns>Returns LeaderBoardRootViewModel</returns>
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            // Builds an unregistered instance that shares this controller's EventAggregator.
            return new LeaderBoardRootViewModel(EventAggregator);
        }
        /// <summary>
        /// This controller is controlling events occuring on the ViewModel and this method will fire when new LeaderBoardRootViewModel items are constructed internally.
		/// Use this method to initialize your view-model after its been registered. 
		///  You can use this method register any listeners that you would like to listen to on the view-model and execute as well as systems logic that 
		/// should occur when e.ViewModel items are registered. 
		/// For example you can register listeners to changes on properties and take action.
        /// </summary>
        /// <param name="viewModel">Returns LeaderBoardRootViewModel</param>
        public virtual void InitializeLeaderBoardRoot(LeaderBoardRootViewModel viewModel)
        {
            // Registration is what makes the model appear in LeaderBoardRootViewModels; overrides
            // must call base.
            LeaderBoardRootViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removal on dispose keeps disposed models out of the manager.
            LeaderBoardRootViewModelManager.Remove(viewModel);
        }
    }
    #endregion
    #region LeaderBoardItemController

    /// <summary>
    /// The base class for the LeaderBoardItemController This class is 
    /// inherited by the LeaderBoardItemController class, which should 
    /// be used to add any user code changes and modifications.
    /// </summary>
    public abstract partial class LeaderBoardItemControllerBase : uFrame.MVVM.Controller
    {
        /// <summary>
        /// Manager holding every LeaderBoardItemViewModel this controller registers.
        /// </summary>
        private uFrame.MVVM.IViewModelManager _LeaderBoardItemViewModelManager;
        /// <summary>
        /// The holder property for `LeaderBoardItemViewModel` view-model
        /// </summary>
        /// <remarks>Bound to the [Inject('LeaderBoardItem')] container property as Setter Injection</remarks>
        [uFrame.IOC.Inject("LeaderBoardItem")]
        public uFrame.MVVM.IViewModelManager LeaderBoardItemViewModelManager
        {
            get { return _LeaderBoardItemViewModelManager; }
            set { _LeaderBoardItemViewModelManager = value; }
        }
        private LeaderBoardRootViewModel _LeaderBoardRoot;
        /// <summary>
        /// The Cached reference to the current view-model being controlled by this controller instance
        /// </summary>
        /// <remarks>
        /// Bound to the "LeaderBoardRoot" container property as Setter Injection
		/// </remarks>
        [uFrame.IOC.Inject("LeaderBoardRoot")]
        public LeaderBoardRootViewModel LeaderBoardRoot
        {
            get { return _LeaderBoardRoot; }
            set { _LeaderBoardRoot = value; }
        }
        /// <summary>
        /// Returns a collection of all LeaderBoardItemViewModel view-models being controlled by this controller
		/// Can be used to iterate through all of the items controlled by this view-model.
        /// </summary>
        public System.Collections.Generic.IEnumerable<LeaderBoardItemViewModel> LeaderBoardItemViewModels
        {
            get
            {
                // Reading this before the manager is injected fails.
                return LeaderBoardItemViewModelManager.OfType<LeaderBoardItemViewModel>();
            }
         }
        /// <summary>
        /// This method will bind the service signals to our view-model signals.  This method is called when the controller instance is instantiated. 
		/// Use this method to configure your services for your view-models.
        /// </summary>
        public override void Setup()
        {
            base.Setup();
        }
        
        /// <summary>
        /// This method will automatically run when the controller has instantiated and the e.ViewModel has been resolved.
		/// You can override this method to properly initialize your view-models.
        /// </summary>
        /// <param name="viewModel">The e.ViewModel for the view-model that has been resolved.</param>
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            // Base first, then the cast; throws InvalidCastException for another view-model type.
            base.Initialize(viewModel);
            this.InitializeLeaderBoardItem((MatchThree.LeaderBoardItemViewModel)viewModel);
        }
        
        /// <summary>
        /// This method will create a new instance of LeaderBoardItemViewModel
        /// </summary>
        public virtual LeaderBoardItemViewModel CreateLeaderBoardItem()
        {
            // Each created item gets a new GUID as its identifier.
            return (LeaderBoardItemViewModel)Create(System.Guid.NewGuid().ToString());
        }
        /// <summary>
        /// This method will return a new LeaderBoardItemViewModel instance that has not been registered to AddData yet.  	
		/// This method is called when Commands are executed on the controller
        /// </summary>
        /// <returns>Returns LeaderBoardItemViewModel</returns>
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            // Unregistered instance sharing this controller's EventAggregator.
            return new LeaderBoardItemViewModel(EventAggregator);
        }
        /// <summary>
        /// This controller is controlling events occuring on the ViewModel and this method will fire when new LeaderBoardItemViewModel items are constructed internally.
		/// Use this method to initialize your view-model after its been registered. 
		///  You can use this method register any listeners that you would like to listen to on the view-model and execute as well as systems logic that 
		/// should occur when e.ViewModel items are registered. 
		/// For example you can register listeners to changes on properties and take action.
        /// </summary>
        /// <param name="viewModel">Returns LeaderBoardItemViewModel</param>
        public virtual void InitializeLeaderBoardItem(LeaderBoardItemViewModel viewModel)
        {
            // Wires the Update command to this controller before registering; an override that
            // skips base leaves Update with no handler and the item out of the manager.
            viewModel.Update.Action = UpdateHandler;
            LeaderBoardItemViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            // Base disposal runs before the model leaves the manager.
            base.DisposingViewModel(viewModel);
            LeaderBoardItemViewModelManager.Remove(viewModel);
        }
        
        #region Command Handlers
        
        /// <summary>
        /// This method will be executed when the UpdateCommand is Actioned or 
        /// a "Update" is executed on a LeaderBoardItemViewModel 
        /// object
        /// </summary>      
        ///  <param name="viewModel">The LeaderBoardItemViewModel object that received the command</param>
        public virtual void Update(LeaderBoardItemViewModel viewModel)
        {
        }
        #endregion
        
        #region Proxy Handlers
        /// <summary>
        /// This method will be executed when any LeaderBoardItemViewModel  
        /// object receives a Update command.
        /// Use this method to proxy the command into the command handler.
        /// </summary>      
        /// <param name="command">UpdateCommand</param>
        public virtual void UpdateHandler(UpdateCommand command)
        {
             // The as-cast passes null to Update when the sender is not a
             // LeaderBoardItemViewModel.
             Update(command.Sender as LeaderBoardItemViewModel);
        }
        #endregion
    }
    #endregion
    #endregion
}
