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
	/// Controller base for MySocialTestViewModel. It creates instances and keeps the injected
	/// manager in step with their lifetime.
	/// </summary>
	public class MySocialTestControllerBase : uFrame.MVVM.Controller {
		
		private uFrame.MVVM.IViewModelManager _MySocialTestViewModelManager;
		private MatchThree.MyServiceRootViewModel _MyServiceRoot;
		
		/// <summary>
		/// Injected under the name "MySocialTest". The enumerable, the initializer and disposal all
		/// dereference it, so it must be set before any view model is created.
		/// </summary>
		[uFrame.IOC.Inject(@"MySocialTest")]
		public uFrame.MVVM.IViewModelManager MySocialTestViewModelManager {
			get {
				return _MySocialTestViewModelManager;
			}
			set {
				_MySocialTestViewModelManager = value;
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
		/// The enumerable containing all constructed MySocialTestViewModel objects in the system.
		/// </summary>
		public System.Collections.Generic.IEnumerable<MatchThree.MySocialTestViewModel> MySocialTestViewModels {
			get {
				// A lazily filtered view of the manager, so it reflects later adds and removes.
				return MySocialTestViewModelManager.OfType<MatchThree.MySocialTestViewModel>();
			}
		}

		public override void Setup() {
			base.Setup();
		}

		public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
			base.Initialize(viewModel);
			// The cast throws if a view model of another type is passed to this controller.
			InitializeMySocialTest(((MySocialTestViewModel)(viewModel)));
		}

		/// <summary>
		/// Produces a MySocialTestViewModel element, assigns an Id, and registers it with the ViewModel Manager.
		/// </summary>
		/// <returns>The MySocialTestViewModel that was created.</returns>
		public virtual MatchThree.MySocialTestViewModel CreateMySocialTest() {
			// Each call uses a new GUID string as the identifier.
			return ((MySocialTestViewModel)(Create(System.Guid.NewGuid().ToString())));
		}
		
		/// <summary>
		/// Creates an 'empty' MySocialTestViewModel object which has not been initialized yet.
		/// </summary>
		/// <returns>An uninitialized MySocialTestViewModel element. </returns>
		public override uFrame.MVVM.ViewModel CreateEmpty() {
			return new MatchThree.MySocialTestViewModel(EventAggregator);
		}
		
		/// <summary>
		/// Called when an instance of MySocialTestViewModel is created and needs to be initialized this method is used to sets up any sub-items it needs and register them with the Container.
		/// </summary>
		/// <param name="viewModel"></param>
		public virtual void InitializeMySocialTest(MatchThree.MySocialTestViewModel viewModel) {
			// Registration here is what makes the instance appear in the enumerable above.
			MySocialTestViewModelManager.Add(viewModel);
		}

		/// <summary>
		/// IDisposable
		/// </summary>
		/// <param name="viewModel"></param>
		public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
			base.DisposingViewModel(viewModel);
			// The view model is removed from the manager only after base disposal has run.
			MySocialTestViewModelManager.Remove(viewModel);
		}
	}
}
