/*
 * Defines the data objects passed between the level-select screens and gameplay, and the loader
 * that registers the level-select MVVM pieces with the dependency container. Each plain class
 * wraps private fields behind get/set properties. StartLevelCommand carries the level to play, the
 * two screen events carry a star total or a progress string, and uFrameLevel identifies one level
 * by group, category and level number. Load registers a view model manager and a controller for
 * five view model types, then binds the single root view model under the name LevelSelectRoot.
 * Controllers and the root are created only when their property is first read, so the reads inside
 * Load create any that were not assigned beforehand.
 */
using System;
using UniRx;
using UnityEngine;
using MatchThree;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Serialization;
namespace MatchThree {
    /// <summary>
    /// Identifies one playable level by its group, category and level numbers, and holds that
    /// level's LevelBase descriptor and an award flag. The service places the current level in the
    /// Input of StartLevelCommand, which is typed as uFrameLevel.
    /// </summary>
    public class uFrameLevelBase {
        
        private int _GroupId;
        
        private int _CategoryId;
        
        private int _LevelId;
        
        private LevelBase _Descriptor;
        
        private bool _Award;
        
        public uFrameLevelBase() {
        }
        
        public int GroupId {
            get {
                return this._GroupId;
            }
            set {
                this._GroupId = value;
            }
        }
        
        public int CategoryId {
            get {
                return this._CategoryId;
            }
            set {
                this._CategoryId = value;
            }
        }
        
        public int LevelId {
            get {
                return this._LevelId;
            }
            set {
                this._LevelId = value;
            }
        }
        
        public LevelBase Descriptor {
            get {
                return this._Descriptor;
            }
            set {
                this._Descriptor = value;
            }
        }
        
        public bool Award {
            get {
                return this._Award;
            }
            set {
                this._Award = value;
            }
        }
    }
    
    /// <summary>
    /// Carries a CategoryGroup as the payload of PlayExternalCategoryCommnad and stores nothing
    /// else.
    /// </summary>
    public class PlayExternalCategoryCommnadBase {
        
        private CategoryGroup _CategoryGroup;
        
        public PlayExternalCategoryCommnadBase() {
        }
        
        public CategoryGroup CategoryGroup {
            get {
                return this._CategoryGroup;
            }
            set {
                this._CategoryGroup = value;
            }
        }
    }
    
    /// <summary>
    /// Payload of StartLevelCommand. Input is the level to play. TimeLimit starts false and stays
    /// false unless a sender sets it, which the service's senders do not.
    /// </summary>
    public class StartLevelCommandBase {
        
        private uFrameLevel _Input;
        
        private bool _TimeLimit = false;
        
        public StartLevelCommandBase() {
        }
        
        public uFrameLevel Input {
            get {
                return this._Input;
            }
            set {
                this._Input = value;
            }
        }
        
        public bool TimeLimit {
            get {
                return this._TimeLimit;
            }
            set {
                this._TimeLimit = value;
            }
        }
    }
    
    /// <summary>
    /// Payload of CategoryScreenOnEvent. The service fills nStars with the sum of stars over every
    /// stored level record.
    /// </summary>
    public class CategoryScreenOnEventBase {
        
        private int _nStars;
        
        public CategoryScreenOnEventBase() {
        }
        
        public int nStars {
            get {
                return this._nStars;
            }
            set {
                this._nStars = value;
            }
        }
    }
    
    /// <summary>
    /// Payload of LevelScreenOnEvent. The service sets Progress to text such as 5/12: the current
    /// category's summed stars over its level count.
    /// </summary>
    public class LevelScreenOnEventBase {
        
        private string _Progress;
        
        public LevelScreenOnEventBase() {
        }
        
        public string Progress {
            get {
                return this._Progress;
            }
            set {
                this._Progress = value;
            }
        }
    }
    
    /// <summary>
    /// Adds no members, so publishers and subscribers see only the base's nStars property.
    /// </summary>
    public class CategoryScreenOnEvent : CategoryScreenOnEventBase {
        
        public CategoryScreenOnEvent() {
        }
    }
    
    /// <summary>
    /// Adds no members, so the event carries only the base's Progress string.
    /// </summary>
    public class LevelScreenOnEvent : LevelScreenOnEventBase {
        
        public LevelScreenOnEvent() {
        }
    }
    
    /// <summary>
    /// Adds no members beyond the base's CategoryGroup property.
    /// </summary>
    public class PlayExternalCategoryCommnad : PlayExternalCategoryCommnadBase {
        
        public PlayExternalCategoryCommnad() {
        }
    }
    
    /// <summary>
    /// Adds no members, so the service fills the Input and TimeLimit properties inherited from the
    /// base.
    /// </summary>
    public class StartLevelCommand : StartLevelCommandBase {
        
        public StartLevelCommand() {
        }
    }
    
    /// <summary>
    /// Adds no members, so each level is described entirely by the base's group, category, level,
    /// descriptor and award properties.
    /// </summary>
    public class uFrameLevel : uFrameLevelBase {
        
        public uFrameLevel() {
        }
    }
    
    /// <summary>
    /// A simple system that allows you to bind your view models.
    /// </summary>
    public class LevelManagerSystemLoaderBase : SystemLoader {
        
        /// <summary>
        /// Backing field for the root view model. It stays null until the LevelSelectRoot getter
        /// first runs.
        /// </summary>
        private LevelSelectRootViewModel _LevelSelectRoot;
        
        private LevelSelectRootController _LevelSelectRootController;
        
        private LevelSlotController _LevelSlotController;
        
        private CategoryController _CategoryController;
        
        private PageController _PageController;
        
        private CategoryGroupController _CategoryGroupController;
        
        /// <summary>
        /// The getter creates the view model on first read through CreateViewModel, using the name
        /// LevelSelectRoot, which is the same name Load binds it under. The setter discards any
        /// assigned value, so this instance always comes from the getter.
        /// </summary>
        [Inject(@"LevelSelectRoot")]
        public virtual LevelSelectRootViewModel LevelSelectRoot {
            get {
                if ((this._LevelSelectRoot == null)) {
                    this._LevelSelectRoot = MVVMKernelExtensions.CreateViewModel<LevelSelectRootViewModel>(this, @"LevelSelectRoot");
                }
                return this._LevelSelectRoot;
            }
            set {
            }
        }
        
        /// <summary>
        /// The getter builds the controller through the container only while the field is null. A
        /// controller assigned through the setter beforehand is therefore kept and never replaced.
        /// </summary>
        [Inject()]
        public virtual LevelSelectRootController LevelSelectRootController {
            get {
                if ((this._LevelSelectRootController == null)) {
                    this._LevelSelectRootController = (this.Container.CreateInstance(typeof(LevelSelectRootController)) as LevelSelectRootController);
                }
                return this._LevelSelectRootController;
            }
            set {
                this._LevelSelectRootController = value;
            }
        }
        
        /// <summary>
        /// Uses the same create-on-first-read pattern as LevelSelectRootController.
        /// </summary>
        [Inject()]
        public virtual LevelSlotController LevelSlotController {
            get {
                if ((this._LevelSlotController == null)) {
                    this._LevelSlotController = (this.Container.CreateInstance(typeof(LevelSlotController)) as LevelSlotController);
                }
                return this._LevelSlotController;
            }
            set {
                this._LevelSlotController = value;
            }
        }
        
        /// <summary>
        /// Uses the same create-on-first-read pattern, so the container creates a
        /// CategoryController only if none was assigned.
        /// </summary>
        [Inject()]
        public virtual CategoryController CategoryController {
            get {
                if ((this._CategoryController == null)) {
                    this._CategoryController = (this.Container.CreateInstance(typeof(CategoryController)) as CategoryController);
                }
                return this._CategoryController;
            }
            set {
                this._CategoryController = value;
            }
        }
        
        /// <summary>
        /// Uses the same create-on-first-read pattern as the other controller properties.
        /// </summary>
        [Inject()]
        public virtual PageController PageController {
            get {
                if ((this._PageController == null)) {
                    this._PageController = (this.Container.CreateInstance(typeof(PageController)) as PageController);
                }
                return this._PageController;
            }
            set {
                this._PageController = value;
            }
        }
        
        /// <summary>
        /// Uses the same create-on-first-read pattern, so the first read, at the latest in Load,
        /// fixes which instance is used.
        /// </summary>
        [Inject()]
        public virtual CategoryGroupController CategoryGroupController {
            get {
                if ((this._CategoryGroupController == null)) {
                    this._CategoryGroupController = (this.Container.CreateInstance(typeof(CategoryGroupController)) as CategoryGroupController);
                }
                return this._CategoryGroupController;
            }
            set {
                this._CategoryGroupController = value;
            }
        }
        
        /// <summary>
        /// As a convention, each system must have a load method.
        /// </summary>
        public override void Load() {
            #region ViewModel Registration
            // Each view model type gets a fresh manager paired with its controller, and reading
            // the controller property here creates it if nothing was assigned. These registrations
            // run before the root view model is bound, and reading LevelSelectRoot for that
            // binding is what first creates the root.
            MVVMKernelExtensions.RegisterViewModelManager<LevelSelectRootViewModel>(this.Container, new ViewModelManager<LevelSelectRootViewModel>());
            MVVMKernelExtensions.RegisterController<LevelSelectRootController>(this.Container, this.LevelSelectRootController);
            MVVMKernelExtensions.RegisterViewModelManager<LevelSlotViewModel>(this.Container, new ViewModelManager<LevelSlotViewModel>());
            MVVMKernelExtensions.RegisterController<LevelSlotController>(this.Container, this.LevelSlotController);
            MVVMKernelExtensions.RegisterViewModelManager<CategoryViewModel>(this.Container, new ViewModelManager<CategoryViewModel>());
            MVVMKernelExtensions.RegisterController<CategoryController>(this.Container, this.CategoryController);
            MVVMKernelExtensions.RegisterViewModelManager<PageViewModel>(this.Container, new ViewModelManager<PageViewModel>());
            MVVMKernelExtensions.RegisterController<PageController>(this.Container, this.PageController);
            MVVMKernelExtensions.RegisterViewModelManager<CategoryGroupViewModel>(this.Container, new ViewModelManager<CategoryGroupViewModel>());
            MVVMKernelExtensions.RegisterController<CategoryGroupController>(this.Container, this.CategoryGroupController);
            #endregion
            // Bind View Models
            MVVMKernelExtensions.RegisterViewModel<LevelSelectRootViewModel>(this.Container, this.LevelSelectRoot, @"LevelSelectRoot");
        }
    }
}

namespace MatchThree {
    /// <summary>
    /// Load only calls base.Load, so all registrations and the root binding happen exactly as in
    /// the base.
    /// </summary>
    public class LevelManagerSystemLoader : LevelManagerSystemLoaderBase {
        public override void Load() {
            base.Load();
        }
    }
}
