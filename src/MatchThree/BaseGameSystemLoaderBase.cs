namespace MatchThree
{
	using uFrame.Kernel;
	using uFrame.MVVM;
	using uFrame.IOC;
	using UnityEngine;

	/// <summary>
	/// Registers the game root and game board managers and controllers that every game shares.
	/// </summary>
	public class BaseGameSystemLoaderBase : SystemLoader
	{
		private GameRootBaseController _GameRootBaseController;
		private GameBoardBaseController _GameBoardBaseController;

		[uFrame.IOC.Inject]
		public virtual GameRootBaseController GameRootBaseController
		{
			get
			{
				// Created from the container on first read unless injection set it earlier. Later
				// reads return the same instance.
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

		public override void Load()
		{
			this.Container.RegisterViewModelManager<GameRootBaseViewModel>(new ViewModelManager<GameRootBaseViewModel>());
			// Reading the property creates the controller if none was injected. Load therefore
			// registers either the injected controller or a fresh one.
			this.Container.RegisterController<GameRootBaseController>(this.GameRootBaseController);
			this.Container.RegisterViewModelManager<GameBoardBaseViewModel>(new ViewModelManager<GameBoardBaseViewModel>());
			this.Container.RegisterController<GameBoardBaseController>(this.GameBoardBaseController);
		}

	}

}
