/*
 * A view component that turns UI actions into commands on the view model bound to its view. Each
 * parameterless or argument-taking Execute method builds a fresh command, sets its Sender to that
 * view model (and its Argument where one is passed), and pushes it into the matching command
 * stream with OnNext. The two overloads that take a ready-made command overwrite its Sender before
 * pushing it. The view model is fetched through View on every access, so the component only works
 * on a view whose bound view model is a JewelsPopRootViewModel.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;

namespace MatchThree
{
    public class ArcadeCalBonusComponentBase : ViewComponent
    {
        public ArcadeCalBonusComponentBase()
        {
        }
            
        public virtual JewelsPopRootViewModel JewelsPopRoot
        {
            // The explicit cast throws an InvalidCastException if the bound view model is of
            // another type. The value is read from the view on each access, so a rebound view
            // model is picked up without caching.
            get { return (JewelsPopRootViewModel)View.ViewModelObject; }
        }

        public virtual void ExecuteJP_Undo()
        {
            // A new command object is built on every call, so two calls never hand subscribers the
            // same instance.
            JewelsPopRoot.JP_Undo.OnNext(new JP_UndoCommand()
            {
                        Sender =  JewelsPopRoot,
            });
        }

        public virtual void ExecuteGameRoot_Replay()
        {
            JewelsPopRoot.GameRoot_Replay.OnNext(new GameRoot_ReplayCommand()
            {
                        Sender =  JewelsPopRoot,
            });
        }

        public virtual void ExecuteGameRoot_Clear()
        {
            JewelsPopRoot.GameRoot_Clear.OnNext(new GameRoot_ClearCommand()
            {
                        Sender =  JewelsPopRoot,
            });
        }

        public virtual void ExecuteGameRoot_Hint()
        {
            JewelsPopRoot.GameRoot_Hint.OnNext(new GameRoot_HintCommand()
            {
                        Sender =  JewelsPopRoot,
            });
        }

        public virtual void ExecuteGameRoot_Pause()
        {
            JewelsPopRoot.GameRoot_Pause.OnNext(new GameRoot_PauseCommand()
            {
                        Sender =  JewelsPopRoot,
            });
        }

        public virtual void ExecuteGameRoot_Resume()
        {
            JewelsPopRoot.GameRoot_Resume.OnNext(new GameRoot_ResumeCommand()
            {
                        Sender =  JewelsPopRoot,
            });
        }

        public virtual void ExecuteGameRoot_ClearData()
        {
            JewelsPopRoot.GameRoot_ClearData.OnNext(new GameRoot_ClearDataCommand()
            {
                        Sender =  JewelsPopRoot,
            });
        }

        public virtual void ExecuteGameRoot_PlayNext()
        {
            JewelsPopRoot.GameRoot_PlayNext.OnNext(new GameRoot_PlayNextCommand()
            {
                        Sender =  JewelsPopRoot,
            });
        }

        public virtual void ExecuteGameRoot_PlayPrevious()
        {
            JewelsPopRoot.GameRoot_PlayPrevious.OnNext(new GameRoot_PlayPreviousCommand()
            {
                        Sender =  JewelsPopRoot,
            });
        }

        /// <summary>
        /// The argument is passed on unchanged, null included; checking it is left to whatever
        /// handles the command.
        /// </summary>
        public virtual void ExecuteJP_Continue(JewelsPopArcadeSave arg)
        {
            JewelsPopRoot.JP_Continue.OnNext(new JP_ContinueCommand()
            {
                        Sender =  JewelsPopRoot,
                        Argument = arg
            });
        }

        public virtual void ExecuteGameRoot_Start(GameSaveBase arg)
        {
            JewelsPopRoot.GameRoot_Start.OnNext(new GameRoot_StartCommand()
            {
                        Sender =  JewelsPopRoot,
                        Argument = arg
            });
        }

        public virtual void ExecuteGR_PlayACateGroup(CategoryGroup arg)
        {
            JewelsPopRoot.GR_PlayACateGroup.OnNext(new GR_PlayACateGroupCommand()
            {
                        Sender =  JewelsPopRoot,
                        Argument = arg
            });
        }

        public virtual void ExecuteGameRoot_GameEnd(GameResult arg)
        {
            JewelsPopRoot.GameRoot_GameEnd.OnNext(new GameRoot_GameEndCommand()
            {
                        Sender =  JewelsPopRoot,
                        Argument = arg
            });
        }

        public virtual void ExecuteJP_Undo(JP_UndoCommand command)
        {
            // Any Sender the caller already set is replaced, so the command always reports this
            // view's model as its origin.
            command.Sender = JewelsPopRoot;
            JewelsPopRoot.JP_Undo.OnNext(command);
        }

        public virtual void ExecuteJP_Continue(JP_ContinueCommand command)
        {
            // As with undo, the caller's command object itself is pushed with its Argument
            // untouched; only Sender is rewritten.
            command.Sender = JewelsPopRoot;
            JewelsPopRoot.JP_Continue.OnNext(command);
        }

        
    }
}
