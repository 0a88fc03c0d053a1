/*
 * Sets up the main menu in the container. It registers managers for root and sub-screen view
 * models, then the two controllers, then the root under MainMenuRoot, then seven screen view
 * models. The root and the controllers come from lazy getters, each built on first read unless
 * injection has already assigned a controller. Each screen is created by CreateViewModel with its
 * name and registered under that same name and its concrete type.
 */
namespace MatchThree
{
	using uFrame.Kernel;
	using uFrame.MVVM;
	using uFrame.IOC;
	using UnityEngine;

	/// <summary>
	/// Registers the main menu root and its screens. Each screen view model is registered under its
	/// own name (MenuScreen, CategorySelectScreen ...), which a screen view takes as its Identifier.
	/// </summary>
	public class MainMenuSystemLoader : SystemLoader
	{
		private MainMenuRootViewModel _MainMenuRoot;
		private MainMenuRootController _MainMenuRootController;
		private SubScreenController _SubScreenController;

		[uFrame.IOC.Inject("MainMenuRoot")]
		public virtual MainMenuRootViewModel MainMenuRoot
		{
			get
			{
				if (_MainMenuRoot == null)
				{
					_MainMenuRoot = this.CreateViewModel<MainMenuRootViewModel>("MainMenuRoot");
				}
				return _MainMenuRoot;
			}
			// Assignments are discarded, so the root is always the one the getter created itself.
			set
			{
			}

		}

		[uFrame.IOC.Inject]
		public virtual MainMenuRootController MainMenuRootController
		{
			get
			{
				if(_MainMenuRootController == null)
				{
					// The as cast yields null if the container returns an object of another type.
					_MainMenuRootController = this.Container.CreateInstance(typeof(MainMenuRootController)) as MainMenuRootController;
				}
				return _MainMenuRootController;
			}
			set
			{
				_MainMenuRootController = value;
			}

		}

		[uFrame.IOC.Inject]
		public virtual SubScreenController SubScreenController
		{
			get
			{
				if(_SubScreenController == null)
				{
					_SubScreenController = this.Container.CreateInstance(typeof(SubScreenController)) as SubScreenController;
				}
				return _SubScreenController;
			}
			set
			{
				_SubScreenController = value;
			}

		}

		public override void Load()
		{
			this.Container.RegisterViewModelManager<MainMenuRootViewModel>(new ViewModelManager<MainMenuRootViewModel>());
			this.Container.RegisterController<MainMenuRootController>(this.MainMenuRootController);
			// The sub-screen manager and controller are registered before any screen view model is
			// created further down.
			this.Container.RegisterViewModelManager<SubScreenViewModel>(new ViewModelManager<SubScreenViewModel>());
			this.Container.RegisterController<SubScreenController>(this.SubScreenController);
			// Reading MainMenuRoot here creates the root if no earlier read did, after both
			// controllers are registered.
			this.Container.RegisterViewModel<MainMenuRootViewModel>(this.MainMenuRoot, "MainMenuRoot");
			// Each screen is created and registered in one step. For example, MenuScreenViewModel
			// is created as MenuScreen and registered as MenuScreen.
			this.Container.RegisterViewModel<MenuScreenViewModel>(this.CreateViewModel<MenuScreenViewModel>("MenuScreen"), "MenuScreen");
			this.Container.RegisterViewModel<CategorySelectScreenViewModel>(this.CreateViewModel<CategorySelectScreenViewModel>("CategorySelectScreen"), "CategorySelectScreen");
			this.Container.RegisterViewModel<LevelSelectScreenViewModel>(this.CreateViewModel<LevelSelectScreenViewModel>("LevelSelectScreen"), "LevelSelectScreen");
			this.Container.RegisterViewModel<PlayScreenViewModel>(this.CreateViewModel<PlayScreenViewModel>("PlayScreen"), "PlayScreen");
			this.Container.RegisterViewModel<SettingScreenViewModel>(this.CreateViewModel<SettingScreenViewModel>("SettingScreen"), "SettingScreen");
			this.Container.RegisterViewModel<InstructionScreenViewModel>(this.CreateViewModel<InstructionScreenViewModel>("InstructionScreen"), "InstructionScreen");
			this.Container.RegisterViewModel<LeaderBoardScreenViewModel>(this.CreateViewModel<LeaderBoardScreenViewModel>("LeaderBoardScreen"), "LeaderBoardScreen");
		}

	}

}
