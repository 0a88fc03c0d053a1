/*
 * Wires the maze game's MVVM pieces into the dependency container. Each controller property
 * creates its controller through the container on first read unless one was injected, and the root
 * view model is created once under the name "MazeGameRoot". Load registers a view model manager
 * and the matching controller for each of the six view model types. It then registers the root
 * view model under that name, so members marked Inject("MazeGameRoot") resolve to this instance.
 */
using MatchThree;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;


namespace MatchThree {
    public class MazeGameSystemLoaderBase : SystemLoader {
        
        private MazeGameRootViewModel _MazeGameRoot;
        
        private GameRootBaseController _GameRootBaseController;
        
        private GameBoardBaseController _GameBoardBaseController;
        
        private MazeGameRootController _MazeGameRootController;
        
        private MazeGameBoardController _MazeGameBoardController;
        
        private MazeTileController _MazeTileController;
        
        private MazeBugController _MazeBugController;
        
        /// <summary>
        /// The getter creates the root view model on first read and caches it. The setter discards
        /// its value, so injection cannot replace the cached instance.
        /// </summary>
        [Inject("MazeGameRoot")]
        public virtual MazeGameRootViewModel MazeGameRoot {
            get {
                if ((_MazeGameRoot == null)) {
                    _MazeGameRoot = this.CreateViewModel<MazeGameRootViewModel>("MazeGameRoot");
                }
                return _MazeGameRoot;
            }
            set {
            }
        }
        
        /// <summary>
        /// Created through Container.CreateInstance on first read when nothing was injected; a
        /// value given to the setter takes precedence. The controller properties below follow the
        /// same pattern.
        /// </summary>
        [Inject]
        public virtual GameRootBaseController GameRootBaseController {
            get {
                if ((_GameRootBaseController == null)) {
                    _GameRootBaseController = (Container.CreateInstance(typeof(GameRootBaseController)) as GameRootBaseController);
                }
                return _GameRootBaseController;
            }
            set {
                _GameRootBaseController = value;
            }
        }
        
        [Inject]
        public virtual GameBoardBaseController GameBoardBaseController {
            get {
                if ((_GameBoardBaseController == null)) {
                    _GameBoardBaseController = (Container.CreateInstance(typeof(GameBoardBaseController)) as GameBoardBaseController);
                }
                return _GameBoardBaseController;
            }
            set {
                _GameBoardBaseController = value;
            }
        }
        
        [Inject]
        public virtual MazeGameRootController MazeGameRootController {
            get {
                if ((_MazeGameRootController == null)) {
                    _MazeGameRootController = (Container.CreateInstance(typeof(MazeGameRootController)) as MazeGameRootController);
                }
                return _MazeGameRootController;
            }
            set {
                _MazeGameRootController = value;
            }
        }
        
        [Inject]
        public virtual MazeGameBoardController MazeGameBoardController {
            get {
                if ((_MazeGameBoardController == null)) {
                    _MazeGameBoardController = (Container.CreateInstance(typeof(MazeGameBoardController)) as MazeGameBoardController);
                }
                return _MazeGameBoardController;
            }
            set {
                _MazeGameBoardController = value;
            }
        }
        
        [Inject]
        public virtual MazeTileController MazeTileController {
            get {
                if ((_MazeTileController == null)) {
                    _MazeTileController = (Container.CreateInstance(typeof(MazeTileController)) as MazeTileController);
                }
                return _MazeTileController;
            }
            set {
                _MazeTileController = value;
            }
        }
        
        [Inject]
        public virtual MazeBugController MazeBugController {
            get {
                if ((_MazeBugController == null)) {
                    _MazeBugController = (Container.CreateInstance(typeof(MazeBugController)) as MazeBugController);
                }
                return _MazeBugController;
            }
            set {
                _MazeBugController = value;
            }
        }
        
        /// <summary>
        /// Reading each controller property here forces its lazy creation, so every controller
        /// exists by the time it is registered. Managers and controllers are registered in pairs,
        /// the two base types before the four maze types. The root view model is registered last,
        /// and reading it here also creates it if nothing has read it yet.
        /// </summary>
        public override void Load() {
            Container.RegisterViewModelManager(new ViewModelManager<GameRootBaseViewModel>());
            Container.RegisterController(this.GameRootBaseController);
            Container.RegisterViewModelManager(new ViewModelManager<GameBoardBaseViewModel>());
            Container.RegisterController(this.GameBoardBaseController);
            Container.RegisterViewModelManager(new ViewModelManager<MazeGameRootViewModel>());
            Container.RegisterController(this.MazeGameRootController);
            Container.RegisterViewModelManager(new ViewModelManager<MazeGameBoardViewModel>());
            Container.RegisterController(this.MazeGameBoardController);
            Container.RegisterViewModelManager(new ViewModelManager<MazeTileViewModel>());
            Container.RegisterController(this.MazeTileController);
            Container.RegisterViewModelManager(new ViewModelManager<MazeBugViewModel>());
            Container.RegisterController(this.MazeBugController);
            Container.RegisterViewModel(this.MazeGameRoot, "MazeGameRoot");
        }
    }
}
