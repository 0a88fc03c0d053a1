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
    public class GameRootBaseControllerBase : Controller
    {
        
        private IViewModelManager _GameRootBaseViewModelManager;
        
        /// <summary>
        /// Injected by the name "GameRootBase", so the manager must be registered under that name.
        /// </summary>
        [Inject("GameRootBase")]
        public IViewModelManager GameRootBaseViewModelManager
        {
            get
            {
                return this._GameRootBaseViewModelManager;
            }
            set
            {
                this._GameRootBaseViewModelManager = value;
            }
        }
        
        public IEnumerable<GameRootBaseViewModel> GameRootBaseViewModels
        {
            get
            {
                // Yields only managed entries that are GameRootBaseViewModel; OfType throws if the
                // manager was never set.
                return this.GameRootBaseViewModelManager.OfType<GameRootBaseViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        /// <summary>
        /// The hard cast throws InvalidCastException for any other view model type, while the
        /// handlers use as casts and pass null on.
        /// </summary>
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeGameRootBase(((GameRootBaseViewModel)(viewModel)));
        }
        
        public virtual GameRootBaseViewModel CreateGameRootBase()
        {
            // A fresh GUID string per call keeps every created root's identifier distinct.
            var viewModel = ((GameRootBaseViewModel)(this.Create(Guid.NewGuid().ToString())));
            return viewModel;
        }
        
        public override ViewModel CreateEmpty()
        {
            return new GameRootBaseViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// All eleven command actions are set before Add, so a view model found through the manager
        /// already routes every command here.
        /// </summary>
        public virtual void InitializeGameRootBase(GameRootBaseViewModel viewModel)
        {
            viewModel.GameRoot_Start.Action = this.GameRoot_StartHandler;
            viewModel.GameRoot_Replay.Action = this.GameRoot_ReplayHandler;
            viewModel.GameRoot_Clear.Action = this.GameRoot_ClearHandler;
            viewModel.GameRoot_Hint.Action = this.GameRoot_HintHandler;
            viewModel.GameRoot_Pause.Action = this.GameRoot_PauseHandler;
            viewModel.GameRoot_Resume.Action = this.GameRoot_ResumeHandler;
            viewModel.GameRoot_ClearData.Action = this.GameRoot_ClearDataHandler;
            viewModel.GameRoot_PlayNext.Action = this.GameRoot_PlayNextHandler;
            viewModel.GameRoot_PlayPrevious.Action = this.GameRoot_PlayPreviousHandler;
            viewModel.GR_PlayACateGroup.Action = this.GR_PlayACateGroupHandler;
            viewModel.GameRoot_GameEnd.Action = this.GameRoot_GameEndHandler;
            this.GameRootBaseViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removing it keeps GameRootBaseViewModels from yielding disposed roots.
            this.GameRootBaseViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// Empty here, like every GameRoot_ method; unlike the board's Win and Lose handlers, none
        /// of these handlers publishes its command.
        /// </summary>
        public virtual void GameRoot_Start(GameRootBaseViewModel viewModel, GameSaveBase arg)
        {
        }
        
        /// <summary>
        /// The save argument is passed through unchecked; both it and the sender may be null when
        /// GameRoot_Start runs.
        /// </summary>
        public virtual void GameRoot_StartHandler(GameRoot_StartCommand command)
        {
            this.GameRoot_Start(command.Sender as GameRootBaseViewModel, command.Argument);
        }
        
        public virtual void GameRoot_Replay(GameRootBaseViewModel viewModel)
        {
        }
        
        public virtual void GameRoot_ReplayHandler(GameRoot_ReplayCommand command)
        {
            this.GameRoot_Replay(command.Sender as GameRootBaseViewModel);
        }
        
        public virtual void GameRoot_Clear(GameRootBaseViewModel viewModel)
        {
        }
        
        public virtual void GameRoot_ClearHandler(GameRoot_ClearCommand command)
        {
            this.GameRoot_Clear(command.Sender as GameRootBaseViewModel);
        }
        
        public virtual void GameRoot_Hint(GameRootBaseViewModel viewModel)
        {
        }
        
        public virtual void GameRoot_HintHandler(GameRoot_HintCommand command)
        {
            this.GameRoot_Hint(command.Sender as GameRootBaseViewModel);
        }
        
        public virtual void GameRoot_Pause(GameRootBaseViewModel viewModel)
        {
        }
        
        public virtual void GameRoot_PauseHandler(GameRoot_PauseCommand command)
        {
            this.GameRoot_Pause(command.Sender as GameRootBaseViewModel);
        }
        
        public virtual void GameRoot_Resume(GameRootBaseViewModel viewModel)
        {
        }
        
        public virtual void GameRoot_ResumeHandler(GameRoot_ResumeCommand command)
        {
            this.GameRoot_Resume(command.Sender as GameRootBaseViewModel);
        }
        
        public virtual void GameRoot_ClearData(GameRootBaseViewModel viewModel)
        {
        }
        
        public virtual void GameRoot_ClearDataHandler(GameRoot_ClearDataCommand command)
        {
            this.GameRoot_ClearData(command.Sender as GameRootBaseViewModel);
        }
        
        public virtual void GameRoot_PlayNext(GameRootBaseViewModel viewModel)
        {
        }
        
        public virtual void GameRoot_PlayNextHandler(GameRoot_PlayNextCommand command)
        {
            this.GameRoot_PlayNext(command.Sender as GameRootBaseViewModel);
        }
        
        public virtual void GameRoot_PlayPrevious(GameRootBaseViewModel viewModel)
        {
        }
        
        public virtual void GameRoot_PlayPreviousHandler(GameRoot_PlayPreviousCommand command)
        {
            this.GameRoot_PlayPrevious(command.Sender as GameRootBaseViewModel);
        }
        
        public virtual void GR_PlayACateGroup(GameRootBaseViewModel viewModel, CategoryGroup arg)
        {
        }
        
        /// <summary>
        /// The CategoryGroup argument goes straight through, null included.
        /// </summary>
        public virtual void GR_PlayACateGroupHandler(GR_PlayACateGroupCommand command)
        {
            this.GR_PlayACateGroup(command.Sender as GameRootBaseViewModel, command.Argument);
        }
        
        public virtual void GameRoot_GameEnd(GameRootBaseViewModel viewModel, GameResult arg)
        {
        }
        
        /// <summary>
        /// Not published, so OnEvent listeners never receive GameRoot_GameEndCommand from this
        /// controller.
        /// </summary>
        public virtual void GameRoot_GameEndHandler(GameRoot_GameEndCommand command)
        {
            this.GameRoot_GameEnd(command.Sender as GameRootBaseViewModel, command.Argument);
        }
    }
}
