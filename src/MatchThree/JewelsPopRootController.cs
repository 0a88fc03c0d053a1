/*
 * Drives the jewel-pop root view model by keeping its move counter in step with the board and by
 * handling start, replay, clear, hint and undo. The handlers that have bodies call the base
 * controller first, then raise board signals or call the audio, save or level services. Signals go
 * out through Publish on the board view model, so the board reacts separately from these handlers.
 */
using UniRx;

namespace MatchThree
{
    public class JewelsPopRootController : JewelsPopRootControllerBase
    {
        public JewelsPopRootController()
        {

        }

        public override void InitializeJewelsPopRoot(JewelsPopRootViewModel viewModel)
        {
            base.InitializeJewelsPopRoot(viewModel);
            // Take(1) subscribes only to the first non-null board, so a board set later is not
            // tracked; each Moves emission copies the full Moves count into MoveCount.
            viewModel.BoardProperty
                     .Where(board => board != null)
                     .Take(1)
                     .Subscribe(board => 
                     {
                        var gameBoard = board as JewelsPopBoardViewModel;
                        gameBoard.Moves.Subscribe(moves => 
                        {
                            viewModel.MoveCount = gameBoard.Moves.Count;
                        });
                     });
        }

        public override void GameRoot_Start(GameRootBaseViewModel viewModel, GameSaveBase gameSave)
        {
            // Drops subscriptions from the previous round before the base arms this round's limit.
            _myDisposables.Clear();
            base.GameRoot_Start(viewModel, gameSave);
            // Resets the timer after the base start, then sends GB_Init to the board before the
            // start sound plays and the game is saved.
            viewModel.TimeCount = 0;
            viewModel.Board.GB_Init.Publish();
            MyAudioControllerService.Instance.Play(SoundEnum.GameStart);
            JewelsPopService.Instance.SaveGame(true);
        }

        public override void GameRoot_Replay(GameRootBaseViewModel viewModel)
        {
            base.GameRoot_Replay(viewModel);
            LevelManagerService.Instance.PlayLevel(LevelDirection.Replay);
        }

        public override void GameRoot_Clear(GameRootBaseViewModel viewModel)
        {
            base.GameRoot_Clear(viewModel);
            viewModel.Board.GB_Clear.Publish();
            // The move counter is zeroed together with the board's clear signal.
            viewModel.MoveCount = 0;
        }

        public override void GameRoot_Hint(GameRootBaseViewModel viewModel)
        {
            base.GameRoot_Hint(viewModel);
            // A hint is spent only while HintCount is above zero; at zero nothing runs beyond the
            // base handler.
            if (viewModel.HintCount > 0)
            {
                viewModel.HintCount -= 1;
                viewModel.Board.GB_DoHint.Publish();

            }
        }

        public override void JP_Undo(JewelsPopRootViewModel viewModel)
        {
            base.JP_Undo(viewModel);
            var board = viewModel.Board as JewelsPopBoardViewModel;
            board.JP_DoUndo.Publish();
        }

        public override void JP_Continue(JewelsPopRootViewModel viewModel, JewelsPopArcadeSave arcadeSave)
        {
            
        }
    }
}
