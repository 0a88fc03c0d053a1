/*
 * System loader that registers, in the IoC container, a view-model manager and a controller for
 * each of five view-model types, plus one MyServiceRoot view model under the name "MyServiceRoot".
 * Each controller property creates its instance lazily through Container.CreateInstance on first
 * read, unless a value was assigned before. The root view model is created through
 * CreateViewModel, and its setter ignores assignments, so the getter always returns the instance
 * made here. Load pairs each manager with its controller, one type after another, and registers
 * the root view model last.
 */
namespace MatchThree
{
    using UnityEngine;
	using UniRx;
    using uFrame.MVVM;
    using uFrame.Kernel;
    using uFrame.IOC;
    using uFrame.MVVM.Services;
    
    
    public class MyServiceSystemLoaderBase : SystemLoader {
        
        private MyServiceRootViewModel _MyServiceRoot;
        
        private MyGoogleMobileAdsTestController _MyGoogleMobileAdsTestController;
        
        private MySocialTestController _MySocialTestController;
        
        private MyGameServiceTestController _MyGameServiceTestController;
        
        private MyAudioServiceTestController _MyAudioServiceTestController;
        
        private MyServiceRootController _MyServiceRootController;
        
        /// <summary>
        /// The empty setter discards any injected value, so the root registered in Load is always
        /// the one this getter creates.
        /// </summary>
        [Inject("MyServiceRoot")]
        public virtual MyServiceRootViewModel MyServiceRoot {
            get {
                if ((this._MyServiceRoot == null)) {
                    this._MyServiceRoot = this.CreateViewModel<MyServiceRootViewModel>("MyServiceRoot");
                }
                return this._MyServiceRoot;
            }
            set {
            }
        }
        
        [Inject]
        public virtual MyGoogleMobileAdsTestController MyGoogleMobileAdsTestController {
            get {
                if ((this._MyGoogleMobileAdsTestController == null)) {
                    // The "as" cast yields null if the created object is of another type, leaving
                    // the field null so the next read tries again.
                    this._MyGoogleMobileAdsTestController = (this.Container.CreateInstance(typeof(MyGoogleMobileAdsTestController)) as MyGoogleMobileAdsTestController);
                }
                return this._MyGoogleMobileAdsTestController;
            }
            set {
                // Injection or callers may replace the controller; assigning null makes the next
                // read create a new one.
                this._MyGoogleMobileAdsTestController = value;
            }
        }
        
        [Inject]
        public virtual MySocialTestController MySocialTestController {
            get {
                if ((this._MySocialTestController == null)) {
                    this._MySocialTestController = (this.Container.CreateInstance(typeof(MySocialTestController)) as MySocialTestController);
                }
                return this._MySocialTestController;
            }
            set {
                this._MySocialTestController = value;
            }
        }
        
        [Inject]
        public virtual MyGameServiceTestController MyGameServiceTestController {
            get {
                if ((this._MyGameServiceTestController == null)) {
                    this._MyGameServiceTestController = (this.Container.CreateInstance(typeof(MyGameServiceTestController)) as MyGameServiceTestController);
                }
                return this._MyGameServiceTestController;
            }
            set {
                this._MyGameServiceTestController = value;
            }
        }
        
        [Inject]
        public virtual MyAudioServiceTestController MyAudioServiceTestController {
            get {
                if ((this._MyAudioServiceTestController == null)) {
                    this._MyAudioServiceTestController = (this.Container.CreateInstance(typeof(MyAudioServiceTestController)) as MyAudioServiceTestController);
                }
                return this._MyAudioServiceTestController;
            }
            set {
                this._MyAudioServiceTestController = value;
            }
        }
        
        [Inject]
        public virtual MyServiceRootController MyServiceRootController {
            get {
                if ((this._MyServiceRootController == null)) {
                    this._MyServiceRootController = (this.Container.CreateInstance(typeof(MyServiceRootController)) as MyServiceRootController);
                }
                return this._MyServiceRootController;
            }
            set {
                this._MyServiceRootController = value;
            }
        }
        
        /// <summary>
        /// Reading each controller property here triggers its lazy creation, so every controller
        /// exists before it is registered.
        /// </summary>
        public override void Load() {
            this.RegisterViewModelManager(this.Container, new ViewModelManager<MyGoogleMobileAdsTestViewModel>());
            this.RegisterController(this.Container, this.MyGoogleMobileAdsTestController);
            this.RegisterViewModelManager(this.Container, new ViewModelManager<MySocialTestViewModel>());
            this.RegisterController(this.Container, this.MySocialTestController);
            this.RegisterViewModelManager(this.Container, new ViewModelManager<MyGameServiceTestViewModel>());
            this.RegisterController(this.Container, this.MyGameServiceTestController);
            this.RegisterViewModelManager(this.Container, new ViewModelManager<MyAudioServiceTestViewModel>());
            this.RegisterController(this.Container, this.MyAudioServiceTestController);
            this.RegisterViewModelManager(this.Container, new ViewModelManager<MyServiceRootViewModel>());
            this.RegisterController(this.Container, this.MyServiceRootController);
            // The name must match the Inject key on MyServiceRoot so consumers resolve this same
            // instance.
            this.RegisterViewModel<MyServiceRootViewModel>(this.Container, this.MyServiceRoot, "MyServiceRoot");
        }
    }
}
