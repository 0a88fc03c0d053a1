/*
 * Coordinates a puzzle session: it reacts to level start, escape and game end events, keeps the
 * root's play mode matched to the active level system, and saves or resumes endless games through
 * ArcadeSave. Setup must run before any handler, since it loads the save, creates the endless
 * level system and subscribes the handlers. Level results go through LevelManagerService, while
 * endless play keeps its best score and coin total in PlayerPrefs under "Best" and "Coin".
 */
using UniRx;
using UnityEngine;

namespace MatchThree
{
    public class HexaBlockPuzzleService : HexaBlockPuzzleServiceBase, IGameSaveService
    {
        /// <summary>
        /// The single save exposed through GameSave; SaveGame, ContinueGameSave and the loss path
        /// all act on it.
        /// </summary>
        public HexaBlockPuzzleGameSave ArcadeSave = new HexaBlockPuzzleGameSave("HexaBlockPuzzleArcade");
        [uFrame.IOC.Inject] public LevelManagerService LevelManagerService { get; set; }
        [uFrame.IOC.Inject("HexaBlockPuzzleRoot")] public HexaBlockPuzzleRootViewModel HexaBlockPuzzleRoot;


        public GameSaveBase GameSave
        {
            get { return ArcadeSave; }
        }

        private void Awake()
        {
            // PlayerPrefs.GetInt returns 0 when no best score is stored.
            print("Best " + PlayerPrefs.GetInt("Best"));
        }

        public override void Setup()
        {
            base.Setup();
            ArcadeSave.Load();

            // ContinueGameSave relies on this endless level system existing.
            LevelManagerService.EndlessLevelSystem = new HexaBlockPuzzleEndlessLevelSystem(LevelManagerService.EndlessCategoryGroups);

            // Any level system other than the standard one counts as endless play.
            LevelManagerService.CurrentLevelSystemProperty.Subscribe(current =>
            {
                HexaBlockPuzzleRoot.PlayMode = current == LevelManagerService.StandardLevelSystem ? GamePlayMode.Level : GamePlayMode.Endless;
            });

            // start event
            this.OnEvent<StartLevelCommand>().Subscribe(StartLevelCommandHandler);

            this.OnEvent<CustomEscapeEvent>().Subscribe(OnCustomEscapeEvent);

            this.OnEvent<GameEndEvent>().Subscribe(GameEndEventHandler);
        }

        private void OnCustomEscapeEvent(CustomEscapeEvent data)
        {
            // Escape toggles Play and Pause; in Win it leaves for the menu (endless) or level
            // select (levels); any other state ignores it.
            if (HexaBlockPuzzleRoot.State == GameState.Play)
            {
                HexaBlockPuzzleRoot.State = GameState.Pause;
            }
            else if (HexaBlockPuzzleRoot.State == GameState.Pause)
            {
                HexaBlockPuzzleRoot.State = GameState.Play;
                // The pause popup is closed only if it is the one showing, so another open popup
                // stays.
                if (PopupManager.Instance.CurrentPopup == PopupEnum.Pause)
                {
                    PopupManager.Instance.ClosePopup();
                }
            }
            else if (HexaBlockPuzzleRoot.State == GameState.Win)
            {
                if (HexaBlockPuzzleRoot.PlayMode == GamePlayMode.Endless)
                {
                    var newMenuCommand = new RequestMainMenuScreenCommand();
                    newMenuCommand.ScreenType = typeof(MenuScreenViewModel);
                    Publish(newMenuCommand);
                }
                else
                {
                    var newMenuCommand = new RequestMainMenuScreenCommand();
                    newMenuCommand.ScreenType = typeof(LevelSelectScreenViewModel);
                    Publish(newMenuCommand);
                }
            }
        }

        public void GameEndEventHandler(GameEndEvent data)
        {
            if (data.Win)
            {
                if (HexaBlockPuzzleRoot.PlayMode == GamePlayMode.Endless)
                {
                    // Endless wins only log a note; no result is published.
                    Debug.Log("NOTE : Impliment Endless play Game End");
                }
                else
                {
                    var _result = LevelManagerService.SaveLevelData(LevelManagerService.CurrentCategory.GroupId,
                        LevelManagerService.CurrentCategory.Id, HexaBlockPuzzleRoot.LevelId, 1,
                        HexaBlockPuzzleRoot.MoveCount,
                        HexaBlockPuzzleRoot.LevelDescriptor.Award);

                    // Setting Win here also stops later SaveGame calls from writing the endless
                    // save.
                    HexaBlockPuzzleRoot.State = GameState.Win;

                    // Award is true only when this save was the level's first and it granted a
                    // positive award.
                    var gameRootResult = new GameResult()
                    {
                        Win = true,
                        Award = _result.FirstTimeSaved && _result.Award > 0
                    };

                    Publish(gameRootResult);
                    HexaBlockPuzzleRoot.ExecuteGameRoot_GameEnd(gameRootResult);
                }
            }
            else
            {
                // A loss in level mode has no handling here.
                if (HexaBlockPuzzleRoot.PlayMode == GamePlayMode.Endless)
                {
                    // Best is read before it is updated below, so it holds the previous record:
                    // with Best 120 and Score 150, IsNewRecord is true, the result shows 120 and
                    // 150 is stored.
                    var gameRootResult = new GameResult()
                    {
                        Win = false,
                        Best = PlayerPrefs.GetInt("Best", 0),
                        IsNewRecord = HexaBlockPuzzleRoot.Score > PlayerPrefs.GetInt("Best", 0),
                        Score = HexaBlockPuzzleRoot.Score
                    };

                    if (gameRootResult.IsNewRecord)
                    {
                        PlayerPrefs.SetInt("Best", gameRootResult.Score);
                    }

                    // Coins grow by a fifth of the score, rounded down: a score of 23 adds 4.
                    PlayerPrefs.SetInt("Coin", PlayerPrefs.GetInt("Coin") + Mathf.FloorToInt(
                        gameRootResult.Score *
                        1f / 5f));

                    // The endless save is deleted after a loss, before the root ends the game.
                    ArcadeSave.Delete();

                    HexaBlockPuzzleRoot.ExecuteGameRoot_GameEnd(gameRootResult);
                }
            }
        }

        public void StartLevelCommandHandler(StartLevelCommand data)
        {
            var newPlayScreenCommand = new RequestMainMenuScreenCommand();
            newPlayScreenCommand.ScreenType = typeof(PlayScreenViewModel);
            // The play screen is requested before the root receives the level, and GameRoot_Start
            // fires only after the descriptors are set.
            Publish(newPlayScreenCommand);

            HexaBlockPuzzleRoot.CategoryId = data.Input.CategoryId;
            HexaBlockPuzzleRoot.LevelId = data.Input.LevelId;
            HexaBlockPuzzleRoot.LevelDescriptor = data.Input.Descriptor;
            // The `as` cast leaves the board descriptor null when the level is not a
            // HexaBlockPuzzleLevel.
            HexaBlockPuzzleRoot.Board.LevelDescriptor = data.Input.Descriptor as HexaBlockPuzzleLevel;

            HexaBlockPuzzleRoot.GameRoot_Start.Publish();
        }

        public void SaveGame(bool includeLevel = false)
        {
            // Nothing is saved in the Win state or outside endless play. Otherwise a fresh snapshot
            // replaces the stored stats before writing.
            if (HexaBlockPuzzleRoot.State != GameState.Win && HexaBlockPuzzleRoot.PlayMode == GamePlayMode.Endless)
            {
                ArcadeSave.GameSaveStats = HexaBlockPuzzleRoot.GetSaveStats();

                GameSave.Save(includeLevel);
            }
            else
            {
                Debug.Log("For leveling game only");
            }
        }

        public void ContinueGameSave(bool newGame = false)
        {
            Publish(new RequestMainMenuScreenCommand()
            {
                ScreenType = typeof(PlayScreenViewModel)
            });
            // Forces endless mode and the endless level system whether or not a new game starts.
            HexaBlockPuzzleRoot.PlayMode = GamePlayMode.Endless;
            LevelManagerService.CurrentLevelSystem = LevelManagerService.EndlessLevelSystem;

            if (newGame)
            {
                // A new game clears the stored save, starts from empty stats and endless level 0,
                // 0, 0, and resets hints to 5.
                ArcadeSave.Delete();
                ArcadeSave.GameSaveStats = new HexaBlockPuzzleSaveStats();
                
                if(LevelManagerService.EndlessLevelSystem.SetCurrentLevel(0, 0, 0))
                {
                    ArcadeSave.Level = LevelManagerService.EndlessLevelSystem.CurrentLevel.Descriptor;
                }
                else
                {
                    Debug.LogError("Level not found");
                }

                HexaBlockPuzzleRoot.HintCount = 5;
            }
            else
            {
                // Otherwise the stored endless save is reloaded before the root starts from it.
                ArcadeSave.Load();
            }

            HexaBlockPuzzleRoot.ExecuteGameRoot_Start(ArcadeSave);
        }
    }
}
