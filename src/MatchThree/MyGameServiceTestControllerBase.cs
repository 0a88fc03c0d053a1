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
	/// Controller base for MyGameServiceTestViewModel. It creates instances and keeps the injected
	/// manager in step with their lifetime.
	/// </summary>
	public class MyGameServiceTestControllerBase : uFrame.MVVM.Controller {
		
		private uFrame.MVVM.IViewModelManager _MyGameServiceTestViewModelManager;
		private MatchThree.MyServiceRootViewModel _MyServiceRoot;
		
		/// <summary>
		/// Injected under the name "MyGameServiceTest". The enumerable, the initializer and
		/// disposal all dereference it, so it must be set before any view model is created.
		/// </summary>
		[uFrame.IOC.Inject(@"MyGameServiceTest")]
		public uFrame.MVVM.IViewModelManager MyGameServiceTestViewModelManager {
			get {
				return _MyGameServiceTestViewModelManager;
			}
			set {
				_MyGameServiceTestViewModelManager = value;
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
		/// The enumerable containing all constructed MyGameServiceTestViewModel objects in the system.
		/// </summary>
		public System.Collections.Generic.IEnumerable<MatchThree.MyGameServiceTestViewModel> MyGameServiceTestViewModels {
			get {
				// A lazily filtered view of the manager, so it reflects later adds and removes.
				return MyGameServiceTestViewModelManager.OfType<MatchThree.MyGameServiceTestViewModel>();
			}
		}

		public override void Setup() {
			base.Setup();
		}

		public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
			base.Initialize(viewModel);
			// The cast throws if a view model of another type is passed to this controller.
			InitializeMyGameServiceTest(((MyGameServiceTestViewModel)(viewModel)));
		}

		/// <summary>
		/// Produces a MyGameServiceTestViewModel element, assigns an Id, and registers it with the ViewModel Manager.
		/// </summary>
		/// <returns>The MyGameServiceTestViewModel that was created.</returns>
		public virtual MatchThree.MyGameServiceTestViewModel CreateMyGameServiceTest() {
			// Each call uses a new GUID string as the identifier.
			return ((MyGameServiceTestViewModel)(Create(System.Guid.NewGuid().ToString())));
		}
		
		/// <summary>
		/// Creates an 'empty' MyGameServiceTestViewModel object which has not been initialized yet.
		/// </summary>
		/// <returns>An uninitialized MyGameServiceTestViewModel element. </returns>
		public override uFrame.MVVM.ViewModel CreateEmpty() {
			return new MatchThree.MyGameServiceTestViewModel(EventAggregator);
		}
		
		/// <summary>
		/// Called when an instance of MyGameServiceTestViewModel is created and needs to be initialized this method is used to sets up any sub-items it needs and register them with the Container.
		/// </summary>
		/// <param name="viewModel"></param>
		public virtual void InitializeMyGameServiceTest(MatchThree.MyGameServiceTestViewModel viewModel) {
			// Registration here is what makes the instance appear in the enumerable above.
			MyGameServiceTestViewModelManager.Add(viewModel);
		}

		/// <summary>
		/// IDisposable
		/// </summary>
		/// <param name="viewModel"></param>
		public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
			base.DisposingViewModel(viewModel);
			// The view model is removed from the manager only after base disposal has run.
			MyGameServiceTestViewModelManager.Remove(viewModel);
		}
	}
}
