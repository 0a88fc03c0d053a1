/*
 * Registers a view model manager and a controller with the IOC container for each of eight view
 * model types: the two game base types plus the root, board, item, tile, skill and slot types. It
 * then registers one root view model under the name "HexaBlockPuzzleRoot". Each controller
 * property creates its controller through the container the first time it is read, unless
 * injection has already set it. Because of this, reading the getters in Load both creates the
 * controllers and hands them to the container. The root view model is registered last, after every
 * manager and controller.
 */
namespace MatchThree
{
	using uFrame.Kernel;
	using uFrame.MVVM;
	using uFrame.IOC;
	using UnityEngine;

	public class HexaBlockPuzzleSystemLoaderBase : SystemLoader
	{
		/// <summary>
		/// This cache is filled only by the HexaBlockPuzzleRoot getter, and nothing else assigns
		/// it.
		/// </summary>
		private HexaBlockPuzzleRootViewModel _HexaBlockPuzzleRoot;
		/// <summary>
		/// These controller caches stay null until a getter creates the controller or an injected
		/// value is stored by a setter.
		/// </summary>
		private GameRootBaseController _GameRootBaseController;
		private GameBoardBaseController _GameBoardBaseController;
		private HexaBlockPuzzleRootController _HexaBlockPuzzleRootController;
		private HexaBlockPuzzleBoardController _HexaBlockPuzzleBoardController;
		private HexaBlockItemController _HexaBlockItemController;
		private HexaBlockTileController _HexaBlockTileController;
		private HexaBlockPuzzleSkillController _HexaBlockPuzzleSkillController;
		private HexaItemSlotController _HexaItemSlotController;

		/// <summary>
		/// If this property is read before Load, it still creates the instance, and Load then
		/// registers that same object.
		/// </summary>
		[uFrame.IOC.Inject("HexaBlockPuzzleRoot")]
		public virtual HexaBlockPuzzleRootViewModel HexaBlockPuzzleRoot
		{
			get
			{
				// The root view model is created on first read under the name "HexaBlockPuzzleRoot".
				// The setter ignores its value, so injection never replaces this instance.
				if (_HexaBlockPuzzleRoot == null)
				{
					_HexaBlockPuzzleRoot = this.CreateViewModel<HexaBlockPuzzleRootViewModel>("HexaBlockPuzzleRoot");
				}
				return _HexaBlockPuzzleRoot;
			}
			set
			{
			}

		}

		[uFrame.IOC.Inject]
		public virtual GameRootBaseController GameRootBaseController
		{
			get
			{
				// The as-cast yields null if the container returns some other type; the field then
				// stays null and the next read calls CreateInstance again.
				if(_GameRootBaseController == null)
				{
					_GameRootBaseController = this.Container.CreateInstance(typeof(GameRootBaseController)) as GameRootBaseController;
				}
				return _GameRootBaseController;
			}
			set
			{
				// If a value is injected first, the getter returns it and creates nothing.
				_GameRootBaseController = value;
			}

		}

		[uFrame.IOC.Inject]
		public virtual GameBoardBaseController GameBoardBaseController
		{
			get
			{
				if(_GameBoardBaseController == null)
				{
					_GameBoardBaseController = this.Container.CreateInstance(typeof(GameBoardBaseController)) as GameBoardBaseController;
				}
				return _GameBoardBaseController;
			}
			set
			{
				_GameBoardBaseController = value;
			}

		}

		[uFrame.IOC.Inject]
		public virtual HexaBlockPuzzleRootController HexaBlockPuzzleRootController
		{
			get
			{
				if(_HexaBlockPuzzleRootController == null)
				{
					_HexaBlockPuzzleRootController = this.Container.CreateInstance(typeof(HexaBlockPuzzleRootController)) as HexaBlockPuzzleRootController;
				}
				return _HexaBlockPuzzleRootController;
			}
			set
			{
				_HexaBlockPuzzleRootController = value;
			}

		}

		[uFrame.IOC.Inject]
		public virtual HexaBlockPuzzleBoardController HexaBlockPuzzleBoardController
		{
			get
			{
				if(_HexaBlockPuzzleBoardController == null)
				{
					_HexaBlockPuzzleBoardController = this.Container.CreateInstance(typeof(HexaBlockPuzzleBoardController)) as HexaBlockPuzzleBoardController;
				}
				return _HexaBlockPuzzleBoardController;
			}
			set
			{
				_HexaBlockPuzzleBoardController = value;
			}

		}

		[uFrame.IOC.Inject]
		public virtual HexaBlockItemController HexaBlockItemController
		{
			get
			{
				if(_HexaBlockItemController == null)
				{
					_HexaBlockItemController = this.Container.CreateInstance(typeof(HexaBlockItemController)) as HexaBlockItemController;
				}
				return _HexaBlockItemController;
			}
			set
			{
				_HexaBlockItemController = value;
			}

		}

		[uFrame.IOC.Inject]
		public virtual HexaBlockTileController HexaBlockTileController
		{
			get
			{
				if(_HexaBlockTileController == null)
				{
					_HexaBlockTileController = this.Container.CreateInstance(typeof(HexaBlockTileController)) as HexaBlockTileController;
				}
				return _HexaBlockTileController;
			}
			set
			{
				_HexaBlockTileController = value;
			}

		}

		[uFrame.IOC.Inject]
		public virtual HexaBlockPuzzleSkillController HexaBlockPuzzleSkillController
		{
			get
			{
				if(_HexaBlockPuzzleSkillController == null)
				{
					_HexaBlockPuzzleSkillController = this.Container.CreateInstance(typeof(HexaBlockPuzzleSkillController)) as HexaBlockPuzzleSkillController;
				}
				return _HexaBlockPuzzleSkillController;
			}
			set
			{
				_HexaBlockPuzzleSkillController = value;
			}

		}

		[uFrame.IOC.Inject]
		public virtual HexaItemSlotController HexaItemSlotController
		{
			get
			{
				if(_HexaItemSlotController == null)
				{
					_HexaItemSlotController = this.Container.CreateInstance(typeof(HexaItemSlotController)) as HexaItemSlotController;
				}
				return _HexaItemSlotController;
			}
			set
			{
				_HexaItemSlotController = value;
			}

		}

		public override void Load()
		{
			// Each type gets its own new ViewModelManager, so managers are never shared between
			// types.
			this.Container.RegisterViewModelManager<GameRootBaseViewModel>(new ViewModelManager<GameRootBaseViewModel>());
			this.Container.RegisterController<GameRootBaseController>(this.GameRootBaseController);
			this.Container.RegisterViewModelManager<GameBoardBaseViewModel>(new ViewModelManager<GameBoardBaseViewModel>());
			// Each manager is registered just before its matching controller, and reading the
			// controller getter here creates that controller if needed.
			this.Container.RegisterController<GameBoardBaseController>(this.GameBoardBaseController);
			this.Container.RegisterViewModelManager<HexaBlockPuzzleRootViewModel>(new ViewModelManager<HexaBlockPuzzleRootViewModel>());
			this.Container.RegisterController<HexaBlockPuzzleRootController>(this.HexaBlockPuzzleRootController);
			this.Container.RegisterViewModelManager<HexaBlockPuzzleBoardViewModel>(new ViewModelManager<HexaBlockPuzzleBoardViewModel>());
			this.Container.RegisterController<HexaBlockPuzzleBoardController>(this.HexaBlockPuzzleBoardController);
			this.Container.RegisterViewModelManager<HexaBlockItemViewModel>(new ViewModelManager<HexaBlockItemViewModel>());
			this.Container.RegisterController<HexaBlockItemController>(this.HexaBlockItemController);
			this.Container.RegisterViewModelManager<HexaBlockTileViewModel>(new ViewModelManager<HexaBlockTileViewModel>());
			this.Container.RegisterController<HexaBlockTileController>(this.HexaBlockTileController);
			this.Container.RegisterViewModelManager<HexaBlockPuzzleSkillViewModel>(new ViewModelManager<HexaBlockPuzzleSkillViewModel>());
			// The skill controller registered here is the one that publishes HB_SkillUse commands
			// after its own handling.
			this.Container.RegisterController<HexaBlockPuzzleSkillController>(this.HexaBlockPuzzleSkillController);
			this.Container.RegisterViewModelManager<HexaItemSlotViewModel>(new ViewModelManager<HexaItemSlotViewModel>());
			this.Container.RegisterController<HexaItemSlotController>(this.HexaItemSlotController);
			// The name matches the property's Inject attribute, so requests for
			// "HexaBlockPuzzleRoot" resolve to this cached instance.
			this.Container.RegisterViewModel<HexaBlockPuzzleRootViewModel>(this.HexaBlockPuzzleRoot, "HexaBlockPuzzleRoot");
		}

	}

}
