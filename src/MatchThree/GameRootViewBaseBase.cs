/*
 * Connects a Unity game object to a game-root view model. Inspector-hidden serialized fields hold
 * starting values that InitializeViewModel copies onto the view model, resolving the Board view to
 * its own view model through ViewService. The Execute methods push commands into the view model's
 * signals with Sender set to the bound view model: overloads taking a command mutate and forward
 * that instance, while overloads taking an argument wrap it in a new command. GameRootViewBase
 * keeps the hint count in PlayerPrefs, shows or hides two object lists by play mode, and calls a
 * reset hook whenever a start command fires.
 */
using System;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.IOC;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace MatchThree
{
    public class GameRootViewBaseBase : ViewBase 
    {
        /// <summary>
        /// Cached binding component, filled lazily by the GameRootBaseBindUIComponent getter.
        /// </summary>
        [SerializeField]
        private GameRootBaseBindUIComponent _GameRootBaseBindUIComponent;
        /// <summary>
        /// These fields carry the initial view model values chosen in the editor. They are copied
        /// once in InitializeViewModel, and nothing in this file updates them afterwards.
        /// </summary>
        [HideInInspector,SerializeField,UFGroup("View Model Properties")]
        public int _CategoryId;
        [HideInInspector,SerializeField,UFGroup("View Model Properties")]
        public int _LevelId;
        [HideInInspector,SerializeField,UFGroup("View Model Properties")]
        public GameState _State;
        [HideInInspector,SerializeField,UFGroup("View Model Properties")]
        public GamePlayMode _PlayMode;
        [HideInInspector,SerializeField,UFGroup("View Model Properties")]
        public float _TimeCount;
        [HideInInspector,SerializeField,UFGroup("View Model Properties")]
        public int _MoveCount;
        [HideInInspector,SerializeField,UFGroup("View Model Properties")]
        public int _HintCount;
        [HideInInspector,SerializeField,UFGroup("View Model Properties")]
        public LevelBase _LevelDescriptor;
        [HideInInspector,SerializeField,UFGroup("View Model Properties")]
        public LimitType _LimitType;
        [HideInInspector,SerializeField,UFGroup("View Model Properties")]
        public int _nLimit;
        /// <summary>
        /// Holds a view rather than a view model so the scene can reference the board object;
        /// InitializeViewModel converts it.
        /// </summary>
        [HideInInspector,SerializeField,UFGroup("View Model Properties")]
        public ViewBase _Board;


        public override string DefaultIdentifier {
            get { return base.DefaultIdentifier; }
        }
        
        /// <summary>
        /// Tells the framework which view model type to create for this view. It must agree with
        /// the casts in GameRootBase and InitializeViewModel, which throw InvalidCastException for
        /// any other type.
        /// </summary>
        public override Type ViewModelType {
            get { return typeof(GameRootBaseViewModel); }
        }
        /// <summary>
        /// The current ViewModel bound to this View converted to type GameRootBaseViewModel
        /// </summary>
        public GameRootBaseViewModel GameRootBase {
            // A direct cast, so it throws if the bound object is another type. It returns null
            // while no view model is bound, in which case every Execute method below throws.
            get { return (GameRootBaseViewModel)ViewModelObject; }
        }
        /// <summary>
        /// Gets the expected binding Type
        /// </summary>
        public virtual GameRootBaseBindUIComponent GameRootBaseBindUIComponent {
            // On first access, with no value assigned in the inspector, EnsureComponent is called
            // on this game object and the result is stored. Later accesses return the stored
            // component.
            get { return _GameRootBaseBindUIComponent ?? (_GameRootBaseBindUIComponent = ViewBindings.EnsureComponent< GameRootBaseBindUIComponent>(gameObject)); }
        }
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            var _GameRootBaseViewModel = (GameRootBaseViewModel)model;
            
            _GameRootBaseViewModel.CategoryId = _CategoryId;
            _GameRootBaseViewModel.LevelId = _LevelId;
            _GameRootBaseViewModel.State = _State;
            _GameRootBaseViewModel.PlayMode = _PlayMode;
            _GameRootBaseViewModel.TimeCount = _TimeCount;
            _GameRootBaseViewModel.MoveCount = _MoveCount;
            _GameRootBaseViewModel.HintCount = _HintCount;
            _GameRootBaseViewModel.LevelDescriptor = _LevelDescriptor;
            _GameRootBaseViewModel.LimitType = _LimitType;
            _GameRootBaseViewModel.nLimit = _nLimit;
            // A null board leaves Board at default, which is null. Otherwise FetchViewModel's
            // result is cast with as, so a view model of another type also yields null rather than
            // an exception.
            _GameRootBaseViewModel.Board = _Board == null ? default(GameBoardBaseViewModel)  : ViewService.FetchViewModel(_Board)as GameBoardBaseViewModel;
        }
        public override void Bind()
        {
            base.Bind();
        }
        public virtual void ExecuteGameRoot_Replay() 
        {
            // The argument-less overloads create a new command and set Sender to the bound view
            // model so handlers can reach it.
            GameRootBase.GameRoot_Replay.OnNext(new GameRoot_ReplayCommand() { Sender = GameRootBase});
        }
        public virtual void ExecuteGameRoot_Clear() 
        {
            GameRootBase.GameRoot_Clear.OnNext(new GameRoot_ClearCommand() { Sender = GameRootBase});
        }
        public virtual void ExecuteGameRoot_Hint() 
        {
            GameRootBase.GameRoot_Hint.OnNext(new GameRoot_HintCommand() { Sender = GameRootBase});
        }
        public virtual void ExecuteGameRoot_Pause() 
        {
            GameRootBase.GameRoot_Pause.OnNext(new GameRoot_PauseCommand() { Sender = GameRootBase});
        }
        public virtual void ExecuteGameRoot_Resume() 
        {
            GameRootBase.GameRoot_Resume.OnNext(new GameRoot_ResumeCommand() { Sender = GameRootBase});
        }
        public virtual void ExecuteGameRoot_ClearData() 
        {
            GameRootBase.GameRoot_ClearData.OnNext(new GameRoot_ClearDataCommand() { Sender = GameRootBase});
        }
        public virtual void ExecuteGameRoot_PlayNext() 
        {
            GameRootBase.GameRoot_PlayNext.OnNext(new GameRoot_PlayNextCommand() { Sender = GameRootBase});
        }
        public virtual void ExecuteGameRoot_PlayPrevious() 
        {
            GameRootBase.GameRoot_PlayPrevious.OnNext(new GameRoot_PlayPreviousCommand() { Sender = GameRootBase});
        }
        
        /// <summary>
        /// Overloads that take a command overwrite any Sender it already had with the bound view
        /// model, then forward that same instance. The as cast targets the type GameRootBase
        /// already has, so it never changes the value.
        /// </summary>
        public virtual void ExecuteGameRoot_Start(GameRoot_StartCommand command) 
        {
            command.Sender = GameRootBase as GameRootBaseViewModel ;
            GameRootBase.GameRoot_Start.OnNext(command);
        }
        public virtual void ExecuteGameRoot_Replay(GameRoot_ReplayCommand command) 
        {
            command.Sender = GameRootBase as GameRootBaseViewModel ;
            GameRootBase.GameRoot_Replay.OnNext(command);
        }
        public virtual void ExecuteGameRoot_Clear(GameRoot_ClearCommand command) 
        {
            command.Sender = GameRootBase as GameRootBaseViewModel ;
            GameRootBase.GameRoot_Clear.OnNext(command);
        }
        public virtual void ExecuteGameRoot_Hint(GameRoot_HintCommand command) 
        {
            command.Sender = GameRootBase as GameRootBaseViewModel ;
            GameRootBase.GameRoot_Hint.OnNext(command);
        }
        public virtual void ExecuteGameRoot_Pause(GameRoot_PauseCommand command) 
        {
            command.Sender = GameRootBase as GameRootBaseViewModel ;
            GameRootBase.GameRoot_Pause.OnNext(command);
        }
        public virtual void ExecuteGameRoot_Resume(GameRoot_ResumeCommand command) 
        {
            command.Sender = GameRootBase as GameRootBaseViewModel ;
            GameRootBase.GameRoot_Resume.OnNext(command);
        }
        public virtual void ExecuteGR_PlayACateGroup(GR_PlayACateGroupCommand command) 
        {
            command.Sender = GameRootBase as GameRootBaseViewModel ;
            GameRootBase.GR_PlayACateGroup.OnNext(command);
        }
        public virtual void ExecuteGameRoot_GameEnd(GameRoot_GameEndCommand command) 
        {
            command.Sender = GameRootBase as GameRootBaseViewModel ;
            GameRootBase.GameRoot_GameEnd.OnNext(command);
        }
        public virtual void ExecuteGameRoot_ClearData(GameRoot_ClearDataCommand command) 
        {
            command.Sender = GameRootBase as GameRootBaseViewModel ;
            GameRootBase.GameRoot_ClearData.OnNext(command);
        }
        public virtual void ExecuteGameRoot_PlayNext(GameRoot_PlayNextCommand command) 
        {
            command.Sender = GameRootBase as GameRootBaseViewModel ;
            GameRootBase.GameRoot_PlayNext.OnNext(command);
        }
        public virtual void ExecuteGameRoot_PlayPrevious(GameRoot_PlayPreviousCommand command) 
        {
            command.Sender = GameRootBase as GameRootBaseViewModel ;
            GameRootBase.GameRoot_PlayPrevious.OnNext(command);
        }
        /// <summary>
        /// Argument overloads wrap the value in a new command; arg is passed unchanged, including
        /// when it is null.
        /// </summary>
        public virtual void ExecuteGameRoot_Start(GameSaveBase arg ) 
        {
            GameRootBase.GameRoot_Start.OnNext(new GameRoot_StartCommand() { Sender = GameRootBase, Argument = arg });
        }
        public virtual void ExecuteGR_PlayACateGroup(CategoryGroup arg ) 
        {
            GameRootBase.GR_PlayACateGroup.OnNext(new GR_PlayACateGroupCommand() { Sender = GameRootBase, Argument = arg });
        }
        public virtual void ExecuteGameRoot_GameEnd(GameResult arg ) 
        {
            GameRootBase.GameRoot_GameEnd.OnNext(new GameRoot_GameEndCommand() { Sender = GameRootBase, Argument = arg });
        }
    }

    /// <summary>
    /// It is recommended that any specific Unity callback methods such as InitializeViewModel be used rather than constructors for the class.
    /// </summary>
    public class GameRootViewBase : GameRootViewBaseBase
    {
        /// <summary>
        /// Since views are instantiated using Component.Instantiate, constructors cannot be used for initializing MonoBehavior types.
        /// </summary>
        [Inject]
        public LevelManagerService LevelManagerService { get; set; }
        /// <summary>
        /// Objects active only in Level play mode. Null entries are skipped, but the list itself is
        /// iterated in Bind without a null check, so a null list throws there.
        /// </summary>
        public List<GameObject> LevelMode;
        public List<GameObject> EndlessMode;
        private void Awake()
        {
            // Set in Awake so every instance carries the flag from the moment Unity creates it.
            this.InjectView = true;
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            // The base first copies the inspector hint count onto HintCount, and the next line
            // then replaces it with the stored "nHints" value, or 5 when no key exists. The
            // subscription writes each later change back. For example, with no saved key HintCount
            // becomes 5; using a hint sets it to 4, which is stored and read back on the next run.
            base.InitializeViewModel(model);
            (model as GameRootBaseViewModel).HintCount = PlayerPrefs.GetInt("nHints", 5);
            (model as GameRootBaseViewModel).HintCountProperty.Subscribe((nHints) =>
            {
                // Runs for each value the subscription receives and saves it under the same key
                // that was read above.
                PlayerPrefs.SetInt("nHints", nHints);
            });
    }

    public override void Bind()
        {
            base.Bind();
            // Every GameRoot_Start command triggers ResetOnGameStart, whichever Execute overload
            // sent it; the command's value is ignored.
            this.GameRootBase.GameRoot_Start.Subscribe((_) => ResetOnGameStart());


            // For each mode value, every non-null object in LevelMode is active only for Level,
            // and every one in EndlessMode only for Endless; any other mode deactivates both
            // lists. An object placed in both lists ends in the EndlessMode state, because that
            // loop runs second.
            this.BindProperty(GameRootBase.PlayModeProperty, mode =>
            {

                foreach (var each in LevelMode)
                {
                    if(each != null)
                    {
                        each.SetActive(mode == GamePlayMode.Level);
                    }
                }
                foreach (var each in EndlessMode)
                {
                    if (each != null)
                    {
                        each.SetActive(mode == GamePlayMode.Endless);
                    }
                }              
            }, true);


        }

      
        /// <summary>
        /// An empty hook, run on each game start through the subscription in Bind; overrides put
        /// per-game reset logic here.
        /// </summary>
        public virtual void ResetOnGameStart()
        { 
        
        }



    }
}
