/*
 * Turns UI calls into commands pushed onto the command streams of the game-root view model bound
 * to this component's view. The view model is fetched and cast again on every access, never
 * cached, so a rebound view is picked up at once. There are two overload sets per command. One
 * builds a fresh command, setting Sender and, where the command takes one, Argument. The other
 * takes a caller-built command and stamps Sender before pushing it. No game logic runs here;
 * whatever subscribes to each stream through OnNext handles the command.
 */
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM.Services;
using UnityEngine;
using UnityEngine.Events;

using UnityEngine.EventSystems;
using UnityEngine.UI;




namespace MatchThree
{
    public class GameRootBaseBindUIComponentBase : ViewComponent
    {

    
        /// <summary>
        /// A view model of another type makes the cast throw, and a missing View throws before the
        /// cast, so every Execute method depends on a bound GameRootBaseViewModel.
        /// </summary>
        public virtual GameRootBaseViewModel GameRootBase
        {
            get
            {
                return (GameRootBaseViewModel)View.ViewModelObject;
            }
        }
        
    
        /// <summary>
        /// Each parameterless Execute method creates a new command, sets Sender to the current view
        /// model and pushes it on the stream with the matching name.
        /// </summary>
        public virtual void ExecuteGameRoot_Replay()
        {
            GameRootBase.GameRoot_Replay.OnNext(new GameRoot_ReplayCommand(){ Sender = GameRootBase}); 
        }
        
        public virtual void ExecuteGameRoot_Clear()
        {
            GameRootBase.GameRoot_Clear.OnNext(new GameRoot_ClearCommand(){ Sender = GameRootBase}); 
        }
        
        public virtual void ExecuteGameRoot_Hint()
        {
            GameRootBase.GameRoot_Hint.OnNext(new GameRoot_HintCommand(){ Sender = GameRootBase}); 
        }
        
        public virtual void ExecuteGameRoot_Pause()
        {
            GameRootBase.GameRoot_Pause.OnNext(new GameRoot_PauseCommand(){ Sender = GameRootBase}); 
        }
        
        public virtual void ExecuteGameRoot_Resume()
        {
            GameRootBase.GameRoot_Resume.OnNext(new GameRoot_ResumeCommand(){ Sender = GameRootBase}); 
        }
        
        public virtual void ExecuteGameRoot_ClearData()
        {
            GameRootBase.GameRoot_ClearData.OnNext(new GameRoot_ClearDataCommand(){ Sender = GameRootBase}); 
        }
        
        public virtual void ExecuteGameRoot_PlayNext()
        {
            GameRootBase.GameRoot_PlayNext.OnNext(new GameRoot_PlayNextCommand(){ Sender = GameRootBase}); 
        }
        
        public virtual void ExecuteGameRoot_PlayPrevious()
        {
            GameRootBase.GameRoot_PlayPrevious.OnNext(new GameRoot_PlayPreviousCommand(){ Sender = GameRootBase}); 
        }
        
        /// <summary>
        /// The argument overloads pass arg through as Argument unchanged, null included; any
        /// validation happens in the stream's subscribers, such as the controller's category
        /// checks.
        /// </summary>
        public virtual void ExecuteGameRoot_Start(GameSaveBase arg)
        {
            GameRootBase.GameRoot_Start.OnNext(new GameRoot_StartCommand(){ Sender = GameRootBase,  Argument = arg}); 
        }
        
        public virtual void ExecuteGR_PlayACateGroup(CategoryGroup arg)
        {
            GameRootBase.GR_PlayACateGroup.OnNext(new GR_PlayACateGroupCommand(){ Sender = GameRootBase,  Argument = arg}); 
        }
        
        public virtual void ExecuteGameRoot_GameEnd(GameResult arg)
        {
            GameRootBase.GameRoot_GameEnd.OnNext(new GameRoot_GameEndCommand(){ Sender = GameRootBase,  Argument = arg}); 
        }
        
    
        /// <summary>
        /// Command overloads overwrite whatever Sender the caller set. They push the same object
        /// they were given, so the caller's instance keeps the new Sender afterwards.
        /// </summary>
        public virtual void ExecuteGameRoot_Start(GameRoot_StartCommand command)
        {
            command.Sender = GameRootBase;
            GameRootBase.GameRoot_Start.OnNext(command);
        }
        
        public virtual void ExecuteGameRoot_Replay(GameRoot_ReplayCommand command)
        {
            command.Sender = GameRootBase;
            GameRootBase.GameRoot_Replay.OnNext(command);
        }
        
        public virtual void ExecuteGameRoot_Clear(GameRoot_ClearCommand command)
        {
            command.Sender = GameRootBase;
            GameRootBase.GameRoot_Clear.OnNext(command);
        }
        
        public virtual void ExecuteGameRoot_Hint(GameRoot_HintCommand command)
        {
            command.Sender = GameRootBase;
            GameRootBase.GameRoot_Hint.OnNext(command);
        }
        
        public virtual void ExecuteGameRoot_Pause(GameRoot_PauseCommand command)
        {
            command.Sender = GameRootBase;
            GameRootBase.GameRoot_Pause.OnNext(command);
        }
        
        public virtual void ExecuteGameRoot_Resume(GameRoot_ResumeCommand command)
        {
            command.Sender = GameRootBase;
            GameRootBase.GameRoot_Resume.OnNext(command);
        }
        
        public virtual void ExecuteGR_PlayACateGroup(GR_PlayACateGroupCommand command)
        {
            command.Sender = GameRootBase;
            GameRootBase.GR_PlayACateGroup.OnNext(command);
        }
        
        /// <summary>
        /// The GameResult inside the command is not inspected here; it reaches the handler exactly
        /// as the caller built it.
        /// </summary>
        public virtual void ExecuteGameRoot_GameEnd(GameRoot_GameEndCommand command)
        {
            command.Sender = GameRootBase;
            GameRootBase.GameRoot_GameEnd.OnNext(command);
        }
        
        public virtual void ExecuteGameRoot_ClearData(GameRoot_ClearDataCommand command)
        {
            command.Sender = GameRootBase;
            GameRootBase.GameRoot_ClearData.OnNext(command);
        }
        
        public virtual void ExecuteGameRoot_PlayNext(GameRoot_PlayNextCommand command)
        {
            command.Sender = GameRootBase;
            GameRootBase.GameRoot_PlayNext.OnNext(command);
        }
        
        /// <summary>
        /// Follows the same stamp-then-push order as the other command overloads. Pushing before
        /// setting Sender would hand subscribers a command without the right view model.
        /// </summary>
        public virtual void ExecuteGameRoot_PlayPrevious(GameRoot_PlayPreviousCommand command)
        {
            command.Sender = GameRootBase;
            GameRootBase.GameRoot_PlayPrevious.OnNext(command);
        }
        
    }
    
}
