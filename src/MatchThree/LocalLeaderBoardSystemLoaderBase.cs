/*
 * Registers the leader board root and item view model managers and their controllers with the
 * container, then the root view model under the name LeaderBoardRoot. The root and both
 * controllers come from lazy getters. Each is created on first read unless injection has already
 * assigned a controller. Load's reads therefore create whatever is still missing.
 */
namespace MatchThree
{
	using uFrame.Kernel;
	using uFrame.MVVM;
	using uFrame.IOC;
	using UnityEngine;

	public class LocalLeaderBoardSystemLoaderBase : SystemLoader
	{
		private LeaderBoardRootViewModel _LeaderBoardRoot;
		private LeaderBoardRootController _LeaderBoardRootController;
		private LeaderBoardItemController _LeaderBoardItemController;

		[uFrame.IOC.Inject("LeaderBoardRoot")]
		public virtual LeaderBoardRootViewModel LeaderBoardRoot
		{
			get
			{
				if (_LeaderBoardRoot == null)
				{
					_LeaderBoardRoot = this.CreateViewModel<LeaderBoardRootViewModel>("LeaderBoardRoot");
				}
				return _LeaderBoardRoot;
			}
			// The setter discards the value, so injection cannot replace the root, and the getter
			// keeps returning the one it created.
			set
			{
			}

		}

		[uFrame.IOC.Inject]
		public virtual LeaderBoardRootController LeaderBoardRootController
		{
			get
			{
				if(_LeaderBoardRootController == null)
				{
					// The as cast yields null if the container hands back an object of another
					// type.
					_LeaderBoardRootController = this.Container.CreateInstance(typeof(LeaderBoardRootController)) as LeaderBoardRootController;
				}
				return _LeaderBoardRootController;
			}
			set
			{
				_LeaderBoardRootController = value;
			}

		}

		[uFrame.IOC.Inject]
		public virtual LeaderBoardItemController LeaderBoardItemController
		{
			get
			{
				if(_LeaderBoardItemController == null)
				{
					_LeaderBoardItemController = this.Container.CreateInstance(typeof(LeaderBoardItemController)) as LeaderBoardItemController;
				}
				return _LeaderBoardItemController;
			}
			set
			{
				_LeaderBoardItemController = value;
			}

		}

		public override void Load()
		{
			this.Container.RegisterViewModelManager<LeaderBoardRootViewModel>(new ViewModelManager<LeaderBoardRootViewModel>());
			this.Container.RegisterController<LeaderBoardRootController>(this.LeaderBoardRootController);
			this.Container.RegisterViewModelManager<LeaderBoardItemViewModel>(new ViewModelManager<LeaderBoardItemViewModel>());
			this.Container.RegisterController<LeaderBoardItemController>(this.LeaderBoardItemController);
			// Reading LeaderBoardRoot here creates the root if no earlier read did, after both
			// controllers are registered.
			this.Container.RegisterViewModel<LeaderBoardRootViewModel>(this.LeaderBoardRoot, "LeaderBoardRoot");
		}

	}

}
