/*
 * Runs the maze game's session flow between the level manager, the MazeGameRoot view model and a
 * single arcade save. Setup loads the save, installs an endless level system, then listens for
 * changes of the current level system, escape presses, game-end events and level-start commands.
 * Starting a level, continuing or beginning an endless run, and advancing to the next endless game
 * all finish by filling in the root's level data and publishing GameRoot_Start. Awake stores the
 * component in the static Instance so other code can reach it.
 */
using System.Linq;
using MatchThree;
using UnityEngine;
using UniRx;
using uFrame.IOC;
using Object = UnityEngine.Object;

namespace MatchThree
{
    public class MazeGameService:MazeGameServiceBase, IGameSaveService
    {
        /// <summary>
        /// Set in Awake, so it stays null until the component has awoken, and a later instance
        /// overwrites it.
        /// </summary>
        public static MazeGameService Instance;

        [Inject]
        public LevelManagerService LevelManagerService { get; set; }

        /// <summary>
        /// Resolved by the name under which the system loader registers the root view model.
        /// </summary>
        [Inject("MazeGameRoot")]
        public MazeGameRootViewModel MazeGameRoot;

        public MazeGameGameSave ArcadeSave=new MazeGameGameSave("MazeGameArcade");

        private void Awake()
        {
            Instance = this;
        }

        public GameSaveBase GameSave
        {
            get { return ArcadeSave; }
        }

        /// <summary>
        /// The save is loaded and the endless level system built before the subscriptions below are
        /// made, so the handlers find the save and both level systems in place.
        /// </summary>
        public override void Setup()
        {
            base.Setup();
            ArcadeSave.Load();

            LevelManagerService.EndlessLevelSystem = new MazeGameEndlessLevelSystem(LevelManagerService.EndlessCategoryGroups);
            LevelManagerService.EndlessLevelSystem.Init();

            // Only the standard level system gives Level mode; any other current system sets
            // Endless.
            LevelManagerService.CurrentLevelSystemProperty.Subscribe(current =>
            {
                if (current == LevelManagerService.StandardLevelSystem)
                {
                    MazeGameRoot.PlayMode = GamePlayMode.Level;
                }
                else
                {
                    MazeGameRoot.PlayMode = GamePlayMode.Endless;
                }
            });
            this.OnEvent<CustomEscapeEvent>().Subscribe(OnCustomEscapeEvent);
            this.OnEvent<GameEndEvent>().Subscribe(OnGameEndEvent);
            this.OnEvent<StartLevelCommand>().Subscribe(OnStartLevelCommand);
        }

        /// <summary>
        /// Escape toggles between Play and Pause, and on resume it also closes the pause popup if
        /// that is the one showing. After a win it leaves the play screen, going to the main menu
        /// in Endless mode and to level select otherwise. Other states are ignored.
        /// </summary>
        private void OnCustomEscapeEvent(CustomEscapeEvent data)
        {
            if (MazeGameRoot.State == GameState.Play)
            {
                MazeGameRoot.State = GameState.Pause;
            }
            else if(MazeGameRoot.State == GameState.Pause)
            {
                MazeGameRoot.State = GameState.Play;
                if (PopupManager.Instance.CurrentPopup == PopupEnum.Pause)
                {
                    PopupManager.Instance.ClosePopup();
                }
            }
            else if(MazeGameRoot.State== GameState.Win)
            {
                if (MazeGameRoot.PlayMode == GamePlayMode.Endless)
                {
                    Publish(new RequestMainMenuScreenCommand()
                    {
                        ScreenType = typeof(MenuScreenViewModel)
                    });
                }
                else
                {
                    Publish(new RequestMainMenuScreenCommand()
                    {
                        ScreenType = typeof(LevelSelectScreenViewModel)
                    });
                }
            }
        }

        /// <summary>
        /// A win in Level mode saves the level result (group, category, level id, stars, move count
        /// and award) and executes the root's game-end command before the state becomes Win. In
        /// Endless mode a win only writes a log line before the same Win state. A loss sets
        /// GameOver only in Endless mode and leaves the state untouched in Level mode.
        /// </summary>
        public void OnGameEndEvent(GameEndEvent data)
        {
            if (data.Win)
            {
                if (MazeGameRoot.PlayMode == GamePlayMode.Endless)
                {
                    Debug.Log("NOTE : Impliment Endless play Game End");
                }
                else
                {
                    LevelManagerService.SaveLevelData(LevelManagerService.CurrentCategory.GroupId,
                        LevelManagerService.CurrentCategory.Id, MazeGameRoot.LevelId, MazeGameRoot.nStarAcquired, MazeGameRoot.MoveCount,
                        MazeGameRoot.LevelDescriptor.Award);
                    MazeGameRoot.ExecuteGameRoot_GameEnd(new GameResult()
                    {
                        Win = true,
                        StarAcquired = MazeGameRoot.nStarAcquired
                    });

                }
                MazeGameRoot.State = GameState.Win;
            }
            else if (MazeGameRoot.PlayMode == GamePlayMode.Endless)
            {
                MazeGameRoot.State = GameState.GameOver;
            }
        }
        /// <summary>
        /// The board receives the descriptor cast to MazeGameLevel, which is null when the
        /// descriptor is another type. Start is published last, after both root and board hold the
        /// new level.
        /// </summary>
        public void OnStartLevelCommand(StartLevelCommand data)
        {
            Publish(new RequestMainMenuScreenCommand(){ScreenType = typeof(PlayScreenViewModel)});

            MazeGameRoot.CategoryId = data.Input.CategoryId;
            MazeGameRoot.LevelId = data.Input.LevelId;
            MazeGameRoot.LevelDescriptor = data.Input.Descriptor;
            MazeGameRoot.Board.LevelDescriptor = data.Input.Descriptor as MazeGameLevel;
            MazeGameRoot.GameRoot_Start.Publish();
        }
        /// <summary>
        /// Moves the arcade run on by one level: group and category go to 0, LevelId goes up by
        /// one, and move count and time are cleared. For example, stats at level 4 with 37 moves
        /// become level 5 with 0 moves.
        /// </summary>
        public void NextEndlessGame()
        {
            ArcadeSave.GameSaveStats.GroupId = 0;
            ArcadeSave.GameSaveStats.CategoryId = 0;
            ArcadeSave.GameSaveStats.LevelId++;
            ArcadeSave.GameSaveStats.MoveCount = 0;
            ArcadeSave.GameSaveStats.Time = 0;

            LevelManagerService.CurrentLevelSystem = LevelManagerService.EndlessLevelSystem;
            // When no next level is found, the error is logged and ArcadeSave.Level keeps its
            // previous descriptor, which is then saved and started.
            if (LevelManagerService.EndlessLevelSystem.SetCurrentLevel(LevelDirection.Next))
            {
                ArcadeSave.Level = LevelManagerService.EndlessLevelSystem.CurrentLevel.Descriptor;
            }
            else
            {
                Debug.LogError("Level not found");
            }
            // The save is written before the stats are pushed to the root and the game is started.
            ArcadeSave.Save(true);
            MazeGameRoot.SetMazeGameSaveStats(ArcadeSave.GameSaveStats);
            MazeGameRoot.GameRoot_Start.Publish();
        }

        /// <summary>
        /// Copies the root's current stats into the arcade save first, so what is written reflects
        /// the game in progress. GameSave returns the same ArcadeSave object.
        /// </summary>
        public void SaveGame(bool includeLevel = false)
        {
            ArcadeSave.GameSaveStats = MazeGameRoot.GetMazeGameSaveStats();
            GameSave.Save(includeLevel);
        }
        /// <summary>
        /// Always switches to the play screen in Endless mode. A new game deletes the save, starts
        /// fresh stats and positions the endless system at group, category and level 0. Otherwise
        /// the save is reloaded and the system is moved to the group, category and level ids it
        /// stores.
        /// </summary>
        public void ContinueGameSave(bool newGame = false)
        {
            Publish(new RequestMainMenuScreenCommand() { ScreenType = typeof(PlayScreenViewModel) });
            MazeGameRoot.PlayMode = GamePlayMode.Endless;

            if (newGame)
            {
                ArcadeSave.Delete();
                ArcadeSave.GameSaveStats = new MazeGameSaveStats();
                LevelManagerService.CurrentLevelSystem = LevelManagerService.EndlessLevelSystem;
                if (LevelManagerService.EndlessLevelSystem.SetCurrentLevel(0, 0, 0))
                {
                    ArcadeSave.Level = LevelManagerService.EndlessLevelSystem.CurrentLevel.Descriptor;
                }
                else
                {
                    Debug.LogError("Level not found");
                }
            }
            else
            {
                ArcadeSave.Load();
                LevelManagerService.CurrentLevelSystem = LevelManagerService.EndlessLevelSystem;
                LevelManagerService.EndlessLevelSystem.SetCurrentLevel(ArcadeSave.GameSaveStats.GroupId, ArcadeSave.GameSaveStats.CategoryId, ArcadeSave.GameSaveStats.LevelId);
            }

            MazeGameRoot.LevelDescriptor = ArcadeSave.Level;
            MazeGameRoot.Board.LevelDescriptor = ArcadeSave.Level;
            MazeGameRoot.SetMazeGameSaveStats(ArcadeSave.GameSaveStats);
            // Polls every 200 ms until MazeGameBoardView.IsSet is true, then publishes start once;
            // Take(1) ends the polling after that, so the game starts only once the board view
            // reports it is set.
            Observable.Interval(System.TimeSpan.FromMilliseconds(200)).
                Where(_=>MazeGameBoardView.IsSet).Take(1).Subscribe(_ =>
            {
                MazeGameRoot.GameRoot_Start.Publish();
            });
        }
    }
}
