/*
 * Runs the game around the hexagon board: it starts a level from a save or from scratch, watches
 * the score for the win, and turns skill buttons and coins into board commands. Coin changes
 * enable or disable skills by price, the chosen skill is passed to the board as CurrentSkill, and
 * skill use commands charge coins and call undo or respawn on the board. The other root commands
 * close popups, replay or advance levels through LevelManagerService, clear the board, spend
 * hints, and keep the best score in PlayerPrefs under "Best".
 */
using System;
using System.Linq;
using UniRx;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Serialization;

namespace MatchThree
{
    public partial class HexaBlockPuzzleRootController : HexaBlockPuzzleRootControllerBase
    {
        /// <summary>
        /// Holds the score-to-win subscription, and clearing it when the win fires disposes that
        /// subscription.
        /// </summary>
        CompositeDisposable GameWinDisposables = new CompositeDisposable();

        [Inject]
        public HexaBlockPuzzleService HexaBlockPuzzleService { get; set; }

        /// <summary>
        /// This method is invoked when the the controller is initialized.  This is where you should put all your
        /// GameObject instantiating, and Rx bindings.
        /// </summary>
        /// <param name="viewModel">This is the default instance of the workspace view model being initialized.</param>
        public override void InitializeHexaBlockPuzzleRoot(HexaBlockPuzzleRootViewModel viewModel)
        {
            base.InitializeHexaBlockPuzzleRoot(viewModel);
            viewModel.BoardProperty.Where(board => board != null).Take(1).Subscribe(board =>
            {

            });


            // Each coin change sets every skill's Usable to whether the coins reach its price. For
            // example, 30 coins enable a skill priced 30 but not one priced 40.
            viewModel.CoinProperty.Subscribe(coin =>
            {
                foreach (var skill in viewModel.Skills)
                {
                    skill.Usable = coin >= skill.Price;
                }
            });
            // The skills join after this (their views bind into Skills), so each join runs the
            // check above again.
            viewModel.Skills.Subscribe(_ => viewModel.Coin = viewModel.Coin);

            // Choosing a skill marks only that skill as in use and tells the board its type. Null
            // clears both and sets the board back to HexaSkillEnum.None.
            viewModel.ChoosingSkillProperty.Subscribe(sk =>
                {
                    foreach (var skill in viewModel.Skills)
                    {
                        skill.IsUsing = skill == sk;
                    }
                    var boardGame = viewModel.Board as HexaBlockPuzzleBoardViewModel;
                    boardGame.CurrentSkill = sk != null ? sk.SkillType : HexaSkillEnum.None;
                });


            // Undo and Spawn take their price at once and act on the board. Trash costs nothing
            // here and only toggles as the chosen skill, so pressing it a second time unselects
            // it.
            this.OnEvent<HB_SkillUseCommand>().Subscribe(data =>
            {
                var gameBoard = viewModel.Board as HexaBlockPuzzleBoardViewModel;
                var inVM = data.Sender as HexaBlockPuzzleSkillViewModel;
                if (inVM.SkillType == HexaSkillEnum.Undo)
                {
                    viewModel.Coin -= inVM.Price;
                    gameBoard.ExecuteHB_Undo();
                }
                else if (inVM.SkillType == HexaSkillEnum.Trash)
                {
                    if (viewModel.ChoosingSkill == inVM)
                        viewModel.ChoosingSkill = null;
                    else
                    {
                        viewModel.ChoosingSkill = inVM;
                    }
                }
                else if (inVM.SkillType == HexaSkillEnum.Spawn)
                {
                    viewModel.Coin -= inVM.Price;
                    gameBoard.ExecuteHB_Spawn();
                }
               
            });
        }

        public override void GameRoot_Start(GameRootBaseViewModel viewModel, GameSaveBase gameSave)
        {
            base.GameRoot_Start(viewModel, gameSave);
            var currentGameRoot = viewModel as HexaBlockPuzzleRootViewModel;
            // A game started from a save plays the saved level and gets the saved moves back once
            // the board is built. The stats are taken first, because building the board saves
            // over them.
            var savedStats = gameSave != null ? gameSave.BaseStats as HexaBlockPuzzleSaveStats : null;
            if (gameSave != null && gameSave.Level != null)
            {
                currentGameRoot.LevelDescriptor = gameSave.Level;
            }
            currentGameRoot.Board.LevelDescriptor = currentGameRoot.LevelDescriptor;
            currentGameRoot.Board.GB_Init.Publish();
            if (savedStats != null)
            {
                currentGameRoot.LoadSavedGame(savedStats);
            }
      
            MyAudioControllerService.Instance.Play(SoundEnum.GameStart);


            // The previous game's start subscriptions are dropped before the win watcher below is
            // added to them.
            viewModel.GameStartDisposables.Clear();

            // The level is won the first time the score reaches its TargetScore. Take(1) limits
            // this to one win, which sets the state and saves.
            currentGameRoot.ScoreProperty.Where(score => score >= (currentGameRoot.LevelDescriptor as HexaBlockPuzzleLevel).TargetScore).Take(1).Subscribe(_ =>
            {
                GameWinDisposables.Clear();
                viewModel.State = GameState.Win;
                this.HexaBlockPuzzleService.SaveGame(false);
            }).AddTo(viewModel.GameStartDisposables).AddTo(GameWinDisposables);

            this.HexaBlockPuzzleService.SaveGame(true);


            // The best score is read from the PlayerPrefs key "Best", or 0 if nothing is stored.
            currentGameRoot.BestScore = PlayerPrefs.GetInt("Best", 0);

            Publish(new ShowInterstitialAdsRequest());

            currentGameRoot.IsGameOver();
        }

        public override void GameRoot_Replay(GameRootBaseViewModel viewModel)
        {
            base.GameRoot_Replay(viewModel);

            PopupManager.Instance.ClosePopup();

            LevelManagerService.Instance.PlayLevel(LevelDirection.Replay);

        }

        /// <summary>
        /// Unlike Replay, this does not call the base method before it closes the popup and loads
        /// the next level.
        /// </summary>
        public override void GameRoot_PlayNext(GameRootBaseViewModel viewModel)
        {
            PopupManager.Instance.ClosePopup();
            LevelManagerService.Instance.PlayLevel(LevelDirection.Next);
        }
        public override void GameRoot_Clear(GameRootBaseViewModel viewModel)
        {
            base.GameRoot_Clear(viewModel);
            var currentGameRoot = viewModel as HexaBlockPuzzleRootViewModel;
            // The board's GB_Clear sends placed pieces back to the tray, and the move counter
            // starts again at 0.
            currentGameRoot.Board.GB_Clear.Publish();
            currentGameRoot.MoveCount = 0;
           
          
        }

        public override void GameRoot_Hint(GameRootBaseViewModel viewModel)
        {
            base.GameRoot_Hint(viewModel);
            var currentGameRoot = viewModel as HexaBlockPuzzleRootViewModel;
            // A hint is spent only when one is left; at 0 nothing happens.
            if (viewModel.HintCount > 0)
            {
                viewModel.HintCount -= 1;

                currentGameRoot.Board.GB_DoHint.Publish();
            }
        }

        public override void GameRoot_Resume(GameRootBaseViewModel viewModel)
        {
            base.GameRoot_Resume(viewModel);
            PopupManager.Instance.ClosePopup();
            viewModel.State = GameState.Play;
        }

        public override void GameRoot_ClearData(GameRootBaseViewModel viewModel)
        {
            base.GameRoot_ClearData(viewModel);
            var currentGameRoot = viewModel as HexaBlockPuzzleRootViewModel;
            // Resets the best score both in the view model and under the "Best" key.
            currentGameRoot.BestScore =0;
            PlayerPrefs.SetInt("Best",0);
        }

        public override void GameRoot_GameEnd(GameRootBaseViewModel viewModel, GameResult arg)
        {
            base.GameRoot_GameEnd(viewModel, arg);
           
            // An awarded game end adds one hint.
            if (arg.Award)
            {
            
                viewModel.HintCount+=1;
            }
        }
    }
}
