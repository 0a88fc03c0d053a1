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
	/// Controller base for MyGoogleMobileAdsTestViewModel. It creates instances and keeps the
	/// injected manager in step with their lifetime.
	/// </summary>
	public class MyGoogleMobileAdsTestControllerBase : uFrame.MVVM.Controller {
		
		private uFrame.MVVM.IViewModelManager _MyGoogleMobileAdsTestViewModelManager;
		private MatchThree.MyServiceRootViewModel _MyServiceRoot;
		
		/// <summary>
		/// Injected under the name "MyGoogleMobileAdsTest". The enumerable, the initializer and
		/// disposal all dereference it, so it must be set before any view model is created.
		/// </summary>
		[uFrame.IOC.Inject(@"MyGoogleMobileAdsTest")]
		public uFrame.MVVM.IViewModelManager MyGoogleMobileAdsTestViewModelManager {
			get {
				return _MyGoogleMobileAdsTestViewModelManager;
			}
			set {
				_MyGoogleMobileAdsTestViewModelManager = value;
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
		/// The enumerable containing all constructed MyGoogleMobileAdsTestViewModel objects in the system.
		/// </summary>
		public System.Collections.Generic.IEnumerable<MatchThree.MyGoogleMobileAdsTestViewModel> MyGoogleMobileAdsTestViewModels {
			get {
				// A lazily filtered view of the manager, so it reflects adds and removes made
				// after it was obtained.
				return MyGoogleMobileAdsTestViewModelManager.OfType<MatchThree.MyGoogleMobileAdsTestViewModel>();
			}
		}

		public override void Setup() {
			base.Setup();
		}

		public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
			base.Initialize(viewModel);
			// The cast throws if a view model of another type is passed to this controller.
			InitializeMyGoogleMobileAdsTest(((MyGoogleMobileAdsTestViewModel)(viewModel)));
		}

		/// <summary>
		/// Produces a MyGoogleMobileAdsTestViewModel element, assigns an Id, and registers it with the ViewModel Manager.
		/// </summary>
		/// <returns>The MyGoogleMobileAdsTestViewModel that was created.</returns>
		public virtual MatchThree.MyGoogleMobileAdsTestViewModel CreateMyGoogleMobileAdsTest() {
			// Each call uses a new GUID string as the identifier.
			return ((MyGoogleMobileAdsTestViewModel)(Create(System.Guid.NewGuid().ToString())));
		}
		
		/// <summary>
		/// Creates an 'empty' MyGoogleMobileAdsTestViewModel object which has not been initialized yet.
		/// </summary>
		/// <returns>An uninitialized MyGoogleMobileAdsTestViewModel element. </returns>
		public override uFrame.MVVM.ViewModel CreateEmpty() {
			return new MatchThree.MyGoogleMobileAdsTestViewModel(EventAggregator);
		}
		
		/// <summary>
		/// Called when an instance of MyGoogleMobileAdsTestViewModel is created and needs to be initialized this method is used to sets up any sub-items it needs and register them with the Container.
		/// </summary>
		/// <param name="viewModel"></param>
		public virtual void InitializeMyGoogleMobileAdsTest(MatchThree.MyGoogleMobileAdsTestViewModel viewModel) {
			// Registration here is what makes the instance appear in the enumerable above.
			MyGoogleMobileAdsTestViewModelManager.Add(viewModel);
		}

		/// <summary>
		/// IDisposable
		/// </summary>
		/// <param name="viewModel"></param>
		public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel) {
			base.DisposingViewModel(viewModel);
			// The view model is removed from the manager only after base disposal has run.
			MyGoogleMobileAdsTestViewModelManager.Remove(viewModel);
		}
	}
}
