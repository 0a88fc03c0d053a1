/*
 * Runs the game root: starting a game from a save, watching for game over and for the target
 * score, and handling hints, replays, clears and stage advances. At start the level is set on both
 * root and board, GB_Init sizes and hides the board, and only then are saved tiles and items
 * loaded. Game over and win are both checked on the board's BP_Eat and BP_Spawn signals, so the
 * order in which BP_PlaceOn publishes them decides when each check runs.
 */
using UnityEngine;
using System.Linq;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;

namespace MatchThree
{
    public class BlockPuzzleRootController : BlockPuzzleRootControllerBase
    {
        private CompositeDisposable GameWinDisposables = new CompositeDisposable();
        /// <summary>
        /// Gets or sets the <see cref="BlockPuzzleService"/>
        /// </summary>
        [Inject]
        public BlockPuzzleService BlockPuzzleService { get; set; }

        public override void InitializeBlockPuzzleRoot(BlockPuzzleRootViewModel viewModel)
        {
            base.InitializeBlockPuzzleRoot(viewModel);
            // Only the first non-null board is wired. After each clear and each deal, the game
            // ends when the board reports no possible move and HintCount is zero or less; with a
            // hint left it goes on, since a hint deals new pieces.
            viewModel.BoardProperty.Where(board => board != null).Take(1).Subscribe(board =>
            {
                var gameBoard = board as BlockPuzzleBoardViewModel;
                gameBoard.BP_Eat.Subscribe(_ =>
                {
                    if (gameBoard.NoMovePossible() && viewModel.HintCount <= 0)
                    {
                        Publish(new GameEndEvent());
                        MyAudioControllerService.Instance.Play(SoundEnum.GameOver);
                    }
                });
                gameBoard.BP_Spawn.Subscribe(_ =>
                {
                    if (gameBoard.NoMovePossible() && viewModel.HintCount <= 0)
                    {
                        Publish(new GameEndEvent());
                        MyAudioControllerService.Instance.Play(SoundEnum.GameOver);
                    }
                });
            });
        }

        public override void GameRoot_Start(GameRootBaseViewModel viewModel, GameSaveBase gameSave)
        {
            base.GameRoot_Start(viewModel, gameSave);
            var currentGameRoot = viewModel as BlockPuzzleRootViewModel;
            var blockPuzzleGameSave = gameSave as BlockPuzzleGameSave;
            currentGameRoot.LevelDescriptor = blockPuzzleGameSave.Level;
            currentGameRoot.Board.LevelDescriptor = blockPuzzleGameSave.Level;
            currentGameRoot.SetSaveStats(blockPuzzleGameSave.GameSaveStats);
            currentGameRoot.Board.GB_Init.Publish();
            (currentGameRoot.Board as BlockPuzzleBoardViewModel).LoadSavedBoard(blockPuzzleGameSave.GameSaveStats.Tiles, blockPuzzleGameSave.GameSaveStats.Items);
            MyAudioControllerService.Instance.Play(SoundEnum.GameStart);
            // Clearing drops the win watcher from an earlier start, so only one is active per
            // game.
            viewModel.GameStartDisposables.Clear();
            // Fires once, after the first placement and its clear that bring Score to the level's
            // TargetScore, so the saved total holds the clear.
            (currentGameRoot.Board as BlockPuzzleBoardViewModel).BP_Eat.Where(_ => currentGameRoot.Score >= (currentGameRoot.LevelDescriptor as BlockPuzzleLevel).TargetScore).Take(1).Subscribe(_ =>
            {
                // Clearing GameWinDisposables disposes every watcher it holds, this one included.
                GameWinDisposables.Clear();
                viewModel.State = GameState.Win;
                BlockPuzzleService.SaveGame(false);
                currentGameRoot.ExecuteBP_NextStage();
            }).AddTo(viewModel.GameStartDisposables).AddTo(GameWinDisposables);
            BlockPuzzleService.SaveGame(true);
            Publish(new ShowInterstitialAdsRequest());
        }

        public override void GameRoot_Replay(GameRootBaseViewModel viewModel)
        {
            base.GameRoot_Replay(viewModel);
            BlockPuzzleService.ContinueGameSave(true);
        }

        public override void GameRoot_Clear(GameRootBaseViewModel viewModel)
        {
            base.GameRoot_Clear(viewModel);
            var currentGameRoot = viewModel as BlockPuzzleRootViewModel;
            currentGameRoot.Board.GB_Clear.Publish();
            currentGameRoot.MoveCount = 0;
        }

        public override void GameRoot_Hint(GameRootBaseViewModel viewModel)
        {
            base.GameRoot_Hint(viewModel);
            var currentGameRoot = viewModel as BlockPuzzleRootViewModel;
            // With no hints left the request does nothing; otherwise one hint is spent and the
            // board rerolls its pieces through GB_DoHint.
            if (viewModel.HintCount > 0)
            {
                viewModel.HintCount--;
                currentGameRoot.Board.GB_DoHint.Publish();
            }
        }

        public override void BP_NextStage(BlockPuzzleRootViewModel viewModel)
        {
            base.BP_NextStage(viewModel);
            // Each next stage adds one hint.
            viewModel.HintCount++;
            Publish(new ShowInterstitialAdsRequest());
        }
    }
}
