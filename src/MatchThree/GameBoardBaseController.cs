using System;
using System.Linq;
using uFrame.MVVM;
using UniRx;
using System.Collections.Generic;
using uFrame.IOC;

namespace MatchThree
{
    /// <summary>
    /// Generated from: Controller
    /// </summary>
    public class GameBoardBaseControllerBase : Controller
    {
        
        private IViewModelManager _GameBoardBaseViewModelManager;
        
        /// <summary>
        /// Injected by the name "GameBoardBase", so the manager must be registered under that name.
        /// </summary>
        [Inject("GameBoardBase")]
        public IViewModelManager GameBoardBaseViewModelManager
        {
            get
            {
                return this._GameBoardBaseViewModelManager;
            }
            set
            {
                this._GameBoardBaseViewModelManager = value;
            }
        }
        
        /// <summary>
        /// Yields only managed entries that are GameBoardBaseViewModel; OfType throws if the
        /// manager was never set.
        /// </summary>
        public IEnumerable<GameBoardBaseViewModel> GameBoardBaseViewModels
        {
            get
            {
                return this.GameBoardBaseViewModelManager.OfType<GameBoardBaseViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        /// <summary>
        /// The hard cast throws InvalidCastException for any other view model type, unlike the
        /// handlers' as casts.
        /// </summary>
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeGameBoardBase(((GameBoardBaseViewModel)(viewModel)));
        }
        
        public virtual GameBoardBaseViewModel CreateGameBoardBase()
        {
            // Each call gets a fresh GUID string as its identifier, so created boards never share
            // one.
            var viewModel = ((GameBoardBaseViewModel)(this.Create(Guid.NewGuid().ToString())));
            return viewModel;
        }
        
        public override ViewModel CreateEmpty()
        {
            return new GameBoardBaseViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// Actions are wired before Add, so a board reached through the manager already routes its
        /// commands here.
        /// </summary>
        public virtual void InitializeGameBoardBase(GameBoardBaseViewModel viewModel)
        {
            viewModel.GB_Init.Action = this.GB_InitHandler;
            viewModel.GB_Clear.Action = this.GB_ClearHandler;
            viewModel.GB_DoHint.Action = this.GB_DoHintHandler;
            viewModel.GB_Win.Action = this.GB_WinHandler;
            viewModel.GB_Lose.Action = this.GB_LoseHandler;
            this.GameBoardBaseViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removing it keeps GameBoardBaseViewModels from yielding disposed boards.
            this.GameBoardBaseViewModelManager.Remove(viewModel);
        }
        
        public virtual void GB_Init(GameBoardBaseViewModel viewModel)
        {
        }
        
        /// <summary>
        /// GB_Init gets null when Sender is not a GameBoardBaseViewModel; the base GB_ methods
        /// ignore it either way.
        /// </summary>
        public virtual void GB_InitHandler(GB_InitCommand command)
        {
            this.GB_Init(command.Sender as GameBoardBaseViewModel);
        }
        
        public virtual void GB_Clear(GameBoardBaseViewModel viewModel)
        {
        }
        
        public virtual void GB_ClearHandler(GB_ClearCommand command)
        {
            this.GB_Clear(command.Sender as GameBoardBaseViewModel);
        }
        
        public virtual void GB_DoHint(GameBoardBaseViewModel viewModel)
        {
        }
        
        public virtual void GB_DoHintHandler(GB_DoHintCommand command)
        {
            this.GB_DoHint(command.Sender as GameBoardBaseViewModel);
        }
        
        public virtual void GB_Win(GameBoardBaseViewModel viewModel)
        {
        }
        
        public virtual void GB_WinHandler(GB_WinCommand command)
        {
            // GB_Win runs before the publish, so listeners see whatever an override changed.
            this.GB_Win(command.Sender as GameBoardBaseViewModel);
            // Also published, so OnEvent listeners such as the game root see it.
            this.Publish(command);
        }
        
        public virtual void GB_Lose(GameBoardBaseViewModel viewModel)
        {
        }
        
        public virtual void GB_LoseHandler(GB_LoseCommand command)
        {
            this.GB_Lose(command.Sender as GameBoardBaseViewModel);
            // Also published, so OnEvent listeners such as the game root see it.
            this.Publish(command);
        }
    }
    
    /// <summary>
    /// Adds nothing; every GB_ method stays a no-op apart from the Win and Lose publish.
    /// </summary>
    public class GameBoardBaseController : GameBoardBaseControllerBase
    {
    }
}
