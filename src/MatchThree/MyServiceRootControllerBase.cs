namespace MatchThree {
	using System.Linq;
	using UnityEngine;
	using UnityEngine.UI;
	using UnityEngine.EventSystems;
	using uFrame.IOC;
	using uFrame.MVVM;
	using uFrame.Kernel;
	using UniRx;


	/// <summary>
	/// Controller base for MyServiceRootViewModel. It creates instances, binds their
	/// ServiceRootTest command and tracks them in the injected manager.
	/// </summary>
	public class MyServiceRootControllerBase : uFrame.MVVM.Controller {
		
		private uFrame.MVVM.IViewModelManager _MyServiceRootViewModelManager;
		private MatchThree.MyServiceRootViewModel _MyServiceRoot;
		
		/// <summary>
		/// Both injected properties use the name "MyServiceRoot" but differ in type: this one is
		/// the manager, the other is the root view model itself.
		/// </summary>
		[uFrame.IOC.Inject(@"MyServiceRoot")]
		public uFrame.MVVM.IViewModelManager MyServiceRootViewModelManager {
			get {
				return _MyServiceRootViewModelManager;
			}
			set {
				_MyServiceRootViewModelManager = value;
			}
		}

		[uFrame.IOC.Inject(@"MyServiceRoot")]
		public MatchThree.MyServiceRootViewModel MyServiceRoot {
			get {
				return _MyServiceRoot;
			}
			set {
				_MyServiceRoot = value;
			}
		}
		
		/// <summary>
		/// The enumerable containing all constructed MyServiceRootViewModel objects in the system.
		/// </summary>
		public System.Collections.Generic.IEnumerable<MatchThree.MyServiceRootViewModel> MyServiceRootViewModels {
			get {
				// A lazily filtered view of the manager, so it reflects later adds and removes.
				return MyServiceRootViewModelManager.OfType<MatchThree.MyServiceRootViewModel>();
			}
		}

		public override void Setup() {
			base.Setup();
		}

		public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
			base.Initialize(viewModel);
			// The cast throws if a view model of another type is passed to this controller.
			InitializeMyServiceRoot(((MyServiceRootViewModel)(viewModel)));
		}

		/// <summary>
		/// Produces a MyServiceRootViewModel element, assigns an Id, and registers it with the ViewModel Manager.
		/// </summary>
		/// <returns>The MyServiceRootViewModel that was created.</returns>
		public virtual MatchThree.MyServiceRootViewModel CreateMyServiceRoot() {
			// Each call uses a new GUID string as the identifier.
			return ((MyServiceRootViewModel)(Create(System.Guid.NewGuid().ToString())));
		}
		
		/// <summary>
		/// Creates an 'empty' MyServiceRootViewModel object which has not been initialized yet.
		/// </summary>
		/// <returns>An uninitialized MyServiceRootViewModel element. </returns>
		public override uFrame.MVVM.ViewModel CreateEmpty() {
			return new MatchThree.MyServiceRootViewModel(EventAggregator);
		}
		
		/// <summary>
		/// Called when an instance of MyServiceRootViewModel is created and needs to be initialized this method is used to sets up any sub-items it needs and register them with the Container.
		/// </summary>
		/// <param name="viewModel"></param>
		public virtual void InitializeMyServiceRoot(MatchThree.MyServiceRootViewModel viewModel) {
			// The command is bound before registration, so every view model visible through the
			// manager already has its handler set.
			viewModel.ServiceRootTest.Action = new System.Action<ServiceRootTestCommand>(ServiceRootTestHandler);
			MyServiceRootViewModelManager.Add(viewModel);
		}

		/// <summary>
		/// IDisposable
		/// </summary>
		/// <param name="viewModel"></param>
		public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
			base.DisposingViewModel(viewModel);
			// The view model is removed from the manager only after base disposal has run.
			MyServiceRootViewModelManager.Remove(viewModel);
		}
		
		/// <summary>
		/// Virtual version of the actionner method that was supplied in initialize.
		/// </summary>
		/// <param name="viewModel">The ViewModel that was passed into the command object.</param>
		public virtual void ServiceRootTest(MatchThree.MyServiceRootViewModel viewModel) {
		}

		/// <summary>
		/// This method will convert the command'si viewmodel into the appropriate instance to call the ActionMethod on.
		/// </summary>
		/// <param name="command">The ServiceRootTestCommand command object. This was already set with its actionner method in the Initialize method.</param>
		public virtual void ServiceRootTestHandler(ServiceRootTestCommand command) {
			// The sender is cast with as, so a sender that is not a MyServiceRootViewModel reaches
			// ServiceRootTest as null. The base ServiceRootTest does nothing; subclasses override
			// it.
			ServiceRootTest(command.Sender as MatchThree.MyServiceRootViewModel);
		}
	}
}
