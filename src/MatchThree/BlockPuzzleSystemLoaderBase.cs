/*
 * Registers the block puzzle's view-model managers, controllers and root view model in the
 * dependency container. Each controller property creates its instance through the container on
 * first read, unless injection has already set one. Load reads each in turn, so the registered
 * controller is either the injected one or the lazily created one. The root view model is created
 * on first read under the name BlockPuzzleRoot and registered last under that same name, for named
 * injections of BlockPuzzleRoot.
 */
namespace MatchThree
{
	using uFrame.Kernel;
	using uFrame.MVVM;
	using uFrame.IOC;
	using UnityEngine;

	public class BlockPuzzleSystemLoaderBase : SystemLoader
	{
		/// <summary>
		/// Backing fields for the lazily created root and the seven controllers; each is null until
		/// first read or injection.
		/// </summary>
		private BlockPuzzleRootViewModel _BlockPuzzleRoot;
		private GameRootBaseController _GameRootBaseController;
		private GameBoardBaseController _GameBoardBaseController;
		private BlockPuzzleRootController _BlockPuzzleRootController;
		private BlockPuzzleBoardController _BlockPuzzleBoardController;
		private BlockPuzzleItemController _BlockPuzzleItemController;
		private BlockPuzzleTileController _BlockPuzzleTileController;
		private BlockPuzzleHintController _BlockPuzzleHintController;

		/// <summary>
		/// The setter discards any value, so injection cannot replace the root. The getter always
		/// returns the instance it made through CreateViewModel with the identifier
		/// BlockPuzzleRoot.
		/// </summary>
		[uFrame.IOC.Inject("BlockPuzzleRoot")]
		public virtual BlockPuzzleRootViewModel BlockPuzzleRoot
		{
			get
			{
				if (_BlockPuzzleRoot == null)
				{
					_BlockPuzzleRoot = this.CreateViewModel<BlockPuzzleRootViewModel>("BlockPuzzleRoot");
				}
				return _BlockPuzzleRoot;
			}
			set
			{
			}

		}

		/// <summary>
		/// All controller properties share one pattern. An injected value is kept; if the field is
		/// null, the getter builds one through Container.CreateInstance and caches it for later
		/// reads.
		/// </summary>
		[uFrame.IOC.Inject]
		public virtual GameRootBaseController GameRootBaseController
		{
			get
			{
				if(_GameRootBaseController == null)
				{
					_GameRootBaseController = this.Container.CreateInstance(typeof(GameRootBaseController)) as GameRootBaseController;
				}
				return _GameRootBaseController;
			}
			set
			{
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
		public virtual BlockPuzzleRootController BlockPuzzleRootController
		{
			get
			{
				if(_BlockPuzzleRootController == null)
				{
					_BlockPuzzleRootController = this.Container.CreateInstance(typeof(BlockPuzzleRootController)) as BlockPuzzleRootController;
				}
				return _BlockPuzzleRootController;
			}
			set
			{
				_BlockPuzzleRootController = value;
			}

		}

		[uFrame.IOC.Inject]
		public virtual BlockPuzzleBoardController BlockPuzzleBoardController
		{
			get
			{
				if(_BlockPuzzleBoardController == null)
				{
					_BlockPuzzleBoardController = this.Container.CreateInstance(typeof(BlockPuzzleBoardController)) as BlockPuzzleBoardController;
				}
				return _BlockPuzzleBoardController;
			}
			set
			{
				_BlockPuzzleBoardController = value;
			}

		}

		[uFrame.IOC.Inject]
		public virtual BlockPuzzleItemController BlockPuzzleItemController
		{
			get
			{
				if(_BlockPuzzleItemController == null)
				{
					_BlockPuzzleItemController = this.Container.CreateInstance(typeof(BlockPuzzleItemController)) as BlockPuzzleItemController;
				}
				return _BlockPuzzleItemController;
			}
			set
			{
				_BlockPuzzleItemController = value;
			}

		}

		[uFrame.IOC.Inject]
		public virtual BlockPuzzleTileController BlockPuzzleTileController
		{
			get
			{
				if(_BlockPuzzleTileController == null)
				{
					_BlockPuzzleTileController = this.Container.CreateInstance(typeof(BlockPuzzleTileController)) as BlockPuzzleTileController;
				}
				return _BlockPuzzleTileController;
			}
			set
			{
				_BlockPuzzleTileController = value;
			}

		}

		[uFrame.IOC.Inject]
		public virtual BlockPuzzleHintController BlockPuzzleHintController
		{
			get
			{
				if(_BlockPuzzleHintController == null)
				{
					_BlockPuzzleHintController = this.Container.CreateInstance(typeof(BlockPuzzleHintController)) as BlockPuzzleHintController;
				}
				return _BlockPuzzleHintController;
			}
			set
			{
				_BlockPuzzleHintController = value;
			}

		}

		/// <summary>
		/// Each view model type gets a new manager paired with its controller, base types first.
		/// Reading the controller properties here triggers their lazy creation if injection left
		/// them null.
		/// </summary>
		public override void Load()
		{
			this.Container.RegisterViewModelManager<GameRootBaseViewModel>(new ViewModelManager<GameRootBaseViewModel>());
			this.Container.RegisterController<GameRootBaseController>(this.GameRootBaseController);
			this.Container.RegisterViewModelManager<GameBoardBaseViewModel>(new ViewModelManager<GameBoardBaseViewModel>());
			this.Container.RegisterController<GameBoardBaseController>(this.GameBoardBaseController);
			this.Container.RegisterViewModelManager<BlockPuzzleRootViewModel>(new ViewModelManager<BlockPuzzleRootViewModel>());
			this.Container.RegisterController<BlockPuzzleRootController>(this.BlockPuzzleRootController);
			this.Container.RegisterViewModelManager<BlockPuzzleBoardViewModel>(new ViewModelManager<BlockPuzzleBoardViewModel>());
			this.Container.RegisterController<BlockPuzzleBoardController>(this.BlockPuzzleBoardController);
			this.Container.RegisterViewModelManager<BlockPuzzleItemViewModel>(new ViewModelManager<BlockPuzzleItemViewModel>());
			this.Container.RegisterController<BlockPuzzleItemController>(this.BlockPuzzleItemController);
			this.Container.RegisterViewModelManager<BlockPuzzleTileViewModel>(new ViewModelManager<BlockPuzzleTileViewModel>());
			this.Container.RegisterController<BlockPuzzleTileController>(this.BlockPuzzleTileController);
			this.Container.RegisterViewModelManager<BlockPuzzleHintViewModel>(new ViewModelManager<BlockPuzzleHintViewModel>());
			this.Container.RegisterController<BlockPuzzleHintController>(this.BlockPuzzleHintController);
			// The root is registered last, under its name, so this instance is the one handed to
			// named injections of BlockPuzzleRoot. Reading the property here creates it if needed.
			this.Container.RegisterViewModel<BlockPuzzleRootViewModel>(this.BlockPuzzleRoot, "BlockPuzzleRoot");
		}

	}

}
