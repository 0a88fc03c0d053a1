/*
 * Connects the block-puzzle game to saving, level progression and global events. Setup loads the
 * arcade save, installs an endless level system and subscribes handlers for escape, game end and
 * level start. The escape and game-end handlers move the root view model between play, pause, win
 * and game-over states and request screen changes. SaveGame and ContinueGameSave write the single
 * arcade save slot, and ContinueGameSave restarts endless play from that slot or from a fresh
 * start. GameSave exposes the same slot through IGameSaveService.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;

namespace MatchThree
{
	public class BlockPuzzleService : BlockPuzzleServiceBase, IGameSaveService
    {
        [Inject("BlockPuzzleRoot")]
        public BlockPuzzleRootViewModel BlockPuzzleRoot;
        /// <summary>
        /// The one save slot this service uses. GameSave returns this same instance, so saving
        /// through either name writes the same data.
        /// </summary>
        public BlockPuzzleGameSave ArcadeSave = new BlockPuzzleGameSave("BlockPuzzleArcade");


        [uFrame.IOC.Inject]
        public LevelManagerService LevelManagerService { get; set; }

        public GameSaveBase GameSave
        {
            get
            {
                return ArcadeSave;
            }
        }

        public override void Setup()
        {
            base.Setup();
            ArcadeSave.Load();
            this.LevelManagerService.EndlessLevelSystem = new BlockPuzzleEndlessLevelSystem(this.LevelManagerService.EndlessCategoryGroups);
            this.OnEvent<CustomEscapeEvent>().Subscribe(OnCustomEscapeEvent);
            this.OnEvent<GameEndEvent>().Subscribe(GameEndEventHandler);
            this.OnEvent<StartLevelCommand>().Subscribe(StartLevelCommandHandler);
        }
        
        /// <summary>
        /// Escape toggles between Play and Pause, closing the popup only when the pause popup is
        /// the one showing. After a win it goes to the main menu for endless play, or to level
        /// select otherwise. Any other state, such as GameOver, is ignored.
        /// </summary>
        void OnCustomEscapeEvent(CustomEscapeEvent data)
        {
            if (BlockPuzzleRoot.State == GameState.Play)
            {
                BlockPuzzleRoot.State = GameState.Pause;
            }
            else if (BlockPuzzleRoot.State == GameState.Pause)
            {
                BlockPuzzleRoot.State = GameState.Play;
                if (PopupManager.Instance.CurrentPopup == PopupEnum.Pause) PopupManager.Instance.ClosePopup();
            }
            else if (BlockPuzzleRoot.State == GameState.Win)
            {
                if (BlockPuzzleRoot.PlayMode == GamePlayMode.Endless)
                {
                    var command = new RequestMainMenuScreenCommand();
                    command.ScreenType = typeof(MenuScreenViewModel);
                    Publish(command);
                }
                else
                {
                    var command = new RequestMainMenuScreenCommand();
                    command.ScreenType = typeof(LevelSelectScreenViewModel);
                    Publish(command);
                }
            }
        }

        /// <summary>
        /// A win records level data only outside endless mode, then marks the root as won in either
        /// mode. A loss sets GameOver only in endless mode and leaves other modes' state unchanged
        /// here.
        /// </summary>
        public void GameEndEventHandler(GameEndEvent data)
        {
            if (data.Win)
            {
                if (BlockPuzzleRoot.PlayMode == GamePlayMode.Endless)
                {
                    Debug.Log("NOTE : Impliment Endless play Game End");
                }
                else
                {
                    LevelManagerService.SaveLevelData(LevelManagerService.CurrentCategory.GroupId, LevelManagerService.CurrentCategory.Id, BlockPuzzleRoot.LevelId, BlockPuzzleRoot.nStarAcquired, BlockPuzzleRoot.MoveCount, BlockPuzzleRoot.LevelDescriptor.Award);
                }

                BlockPuzzleRoot.State = GameState.Win;
            }
            else
            {
                if (BlockPuzzleRoot.PlayMode == GamePlayMode.Endless)
                {
                    BlockPuzzleRoot.State = GameState.GameOver;
                }
            }
        }
        public void StartLevelCommandHandler(StartLevelCommand data)
        {
        }

        /// <summary>
        /// Mid-game, the current board and progress are snapshotted into the slot and saved with
        /// includeLevel passed through. After a win, the level system advances first and its
        /// descriptor is stored; as a cast means a descriptor of another type is stored as null.
        /// Progress is then saved as the start of the next stage. For example, a win on level 4
        /// with TotalScore 1200 stores LevelId 5, Score 0, TotalScore 1200 and empty item and tile
        /// lists.
        /// </summary>
        public void SaveGame(bool includeLevel = false)
        {
            if (BlockPuzzleRoot.State != GameState.Win)
            {
                ArcadeSave.GameSaveStats = BlockPuzzleRoot.GetSaveStats();
                GameSave.Save(includeLevel);
            }
            else
            {
                LevelManagerService.CurrentLevelSystem.SetCurrentLevel(LevelDirection.Next);
                var lvl = LevelManagerService.CurrentLevelSystem.CurrentLevel.Descriptor as BlockPuzzleLevel;
                ArcadeSave.Level = lvl;
                ArcadeSave.Save(false);
                var stats = BlockPuzzleRoot.GetSaveStats();
                stats.LevelId += 1;
                stats.Score = 0;
                stats.Items = new List<BlockPuzzleItemSave>();
                stats.Tiles = new List<BlockPuzzleTile>();
                ArcadeSave.GameSaveStats = stats;
                ArcadeSave.Save(true);
            }
        }

        /// <summary>
        /// The play screen is requested before the mode and level system switch to endless. A new
        /// game wipes the slot, starts from fresh stats at group, category and level 0, and resets
        /// hints to 5. If that level is missing, only an error is logged and the slot's level is
        /// left as it was.
        /// </summary>
        public void ContinueGameSave(bool newGame = false)
        {
            var command = new RequestMainMenuScreenCommand();
            command.ScreenType = typeof(PlayScreenViewModel);
            Publish(command);
			BlockPuzzleRoot.PlayMode = GamePlayMode.Endless;
            LevelManagerService.CurrentLevelSystem = LevelManagerService.EndlessLevelSystem;
            if (newGame)
            {
                ArcadeSave.Delete();
                ArcadeSave.GameSaveStats = new BlockPuzzleSaveStats();
                if (LevelManagerService.EndlessLevelSystem.SetCurrentLevel(0, 0, 0))
                {
                    ArcadeSave.Level = LevelManagerService.EndlessLevelSystem.CurrentLevel.Descriptor;
                }
                else
                {
                    Debug.LogError("Level not found");
                }
                BlockPuzzleRoot.HintCount = 5;
            }
            else
            {
                // A continued game reloads the stored state; the hint count is left unchanged. The
                // level system is set to the saved stage, which the next stage follows.
                ArcadeSave.Load();
                LevelManagerService.EndlessLevelSystem.SetCurrentLevel(ArcadeSave.GameSaveStats.GroupId, ArcadeSave.GameSaveStats.CategoryId, ArcadeSave.GameSaveStats.LevelId);
            }

            // The start is deferred through a one-shot 200 ms timer, and the root receives the
            // whole save slot, loaded or fresh.
            Observable.Timer(TimeSpan.FromMilliseconds(200)).Take(1).Subscribe(_ =>
                                                                               {

                                                                                   BlockPuzzleRoot.ExecuteGameRoot_Start(ArcadeSave);
                                                                               });
        }
	}
}
