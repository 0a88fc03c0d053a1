/*
 * Runs a round for the game-root view model. Start sets State to Play, resets TimeCount and
 * installs one watcher for a time limit or a move limit; when the limit is reached, the watcher
 * publishes a losing GameEndEvent. Watchers live in _myDisposables. They are cleared on any
 * GameEndEvent, on a win or loss from this root's own Board, and at the next Start. A State
 * subscription mirrors Play into Board.IsPlaying, so Pause and Resume affect both the timer and
 * the board. Level navigation is delegated to LevelManagerService, and a category group is
 * validated before it is published as PlayExternalCategoryCommnad.
 */
using System;
using UnityEngine;
using UniRx;

namespace MatchThree
{
    public class GameRootBaseController : GameRootBaseControllerBase
    {
        /// <summary>
        /// Holds only the current round's limit watchers. UniRx Clear disposes and removes them but
        /// leaves the container usable, so later AddTo calls still register.
        /// </summary>
        protected CompositeDisposable _myDisposables = new CompositeDisposable();


        public override void InitializeGameRootBase(GameRootBaseViewModel viewModel)
        {
            base.InitializeGameRootBase(viewModel);
            // These Initialize subscriptions are not added to _myDisposables, so they outlive each
            // round. This one receives every published GameEndEvent, whatever its source.
            OnEvent<GameEndEvent>().Subscribe(data =>
            {
                OnGameEndEvent(viewModel, data);
            });
            // Only win and lose commands whose Sender is this root's own Board stop the watchers;
            // commands from other boards are filtered out.
            OnEvent<GB_WinCommand>().Where(data => data.Sender == viewModel.Board)
                .Subscribe(data =>
                {
                    _myDisposables.Clear();
                });
            OnEvent<GB_LoseCommand>().Where(data => data.Sender == viewModel.Board)
                .Subscribe(data =>
                {
                    _myDisposables.Clear();
                });
             // State changes are ignored while Board is null. Otherwise IsPlaying is true only in
             // Play, so Pause sets it false.
             viewModel.StateProperty.Where(state => viewModel.Board!=null).Subscribe(state =>
                {
                    viewModel.Board.IsPlaying = state == GameState.Play;
                });
        }

        public virtual void OnGameEndEvent(GameRootBaseViewModel viewModel, GameEndEvent data)
        {
            _myDisposables.Clear();
        }

        public override void GameRoot_Start(GameRootBaseViewModel viewModel, GameSaveBase gameSave)
        {
            base.GameRoot_Start(viewModel, gameSave);
            // Clearing here disposes the previous round's watcher, so a restart never leaves two
            // timers or move watchers running.
            _myDisposables.Clear();
            viewModel.State = GameState.Play;

            viewModel.TimeCount = 0;
            if (viewModel.LimitType == LimitType.Time)
            {
                if (viewModel.nLimit > 0)
                {
                    // Time accumulates only on frames where State is Play, so paused time is not
                    // counted. With nLimit 60 at 60 fps, each frame adds about 0.0167, and the
                    // limit is reached after about 3600 playing frames. The watcher keeps
                    // publishing on each later frame until _myDisposables is cleared.
                    Observable.EveryUpdate().Where(t => viewModel.State == GameState.Play).Subscribe(_ =>
                    {
                        viewModel.TimeCount += Time.deltaTime;
                        if (viewModel.TimeCount >= viewModel.nLimit)
                        {
                            GameEndEvent evt = new GameEndEvent();
                            evt.Win = false;
                            Publish(evt);
                        }
                    }).AddTo(_myDisposables);
                }
                else
                {
                    // With a non-positive limit the error is logged and no watcher is installed,
                    // so the round has no time limit.
                    Debug.LogError("Error  nLimit of Time <= 0");
                }


            }
            else if (viewModel.LimitType == LimitType.Move)
            {
                if (viewModel.nLimit > 0)
                {
                    viewModel.MoveCountProperty.Subscribe(nMove =>
                    {
                        // With nLimit 20, a move count of 20 publishes a loss. Reaching a limit
                        // always reports Win false; a win has to come from elsewhere, such as the
                        // Board's win command.
                        if (nMove >= viewModel.nLimit)
                        {
                            GameEndEvent evt = new GameEndEvent();
                            evt.Win = false;
                            Publish(evt);
                        }
                    }).AddTo(_myDisposables);
                }
                else
                {
                    Debug.LogError("Error  nLimit of Moves <= 0");
                }
            }
        }

        public override void GameRoot_Replay(GameRootBaseViewModel viewModel)
        {
            base.GameRoot_Replay(viewModel);
        }

        public override void GameRoot_Clear(GameRootBaseViewModel viewModel)
        {
            base.GameRoot_Clear(viewModel);
        }

        public override void GameRoot_Hint(GameRootBaseViewModel viewModel)
        {
            base.GameRoot_Hint(viewModel);

        }

        public override void GameRoot_Pause(GameRootBaseViewModel viewModel)
        {
            base.GameRoot_Pause(viewModel);
            // Setting Pause stops time accumulation and, through the State subscription, clears
            // Board.IsPlaying; Resume reverses both.
            viewModel.State = GameState.Pause;
        }

        public override void GameRoot_Resume(GameRootBaseViewModel viewModel)
        {
            base.GameRoot_Resume(viewModel);
            viewModel.State = GameState.Play;
        }
        public override void GR_PlayACateGroup(GameRootBaseViewModel viewModel, CategoryGroup arg)
        {
            base.GR_PlayACateGroup(viewModel, arg);

            // An empty group, a null category or a category with no levels logs a message and
            // returns without publishing. One bad category blocks the whole group.
            if (arg.Categories.Count == 0)
            {
                Debug.Log("Group must have more than one category");
                return;
            }

            foreach (var category in arg.Categories)
            {
                if (category == null)
                {
                    Debug.Log("category cannot be null");
                    return;
                }

                if (category.Levels.Count == 0)
                {
                    Debug.Log("category must have more than one level");
                    return;
                }
            }

            // Published only after every category has passed the checks above.
            var Cmd = new PlayExternalCategoryCommnad();
            Cmd.CategoryGroup = arg;
            Publish(Cmd);
        }

        public override void GameRoot_ClearData(GameRootBaseViewModel viewModel)
        {
            base.GameRoot_ClearData(viewModel);
        }

        public override void GameRoot_PlayNext(GameRootBaseViewModel viewModel)
        {
            base.GameRoot_PlayNext(viewModel);
            // This only delegates to the singleton. State and watchers are not changed here, so
            // the next round's Start is what resets them.
            LevelManagerService.Instance.PlayLevel(LevelDirection.Next);
        }

        public override void GameRoot_PlayPrevious(GameRootBaseViewModel viewModel)
        {
            base.GameRoot_PlayPrevious(viewModel);
            LevelManagerService.Instance.PlayLevel(LevelDirection.Previous);
        }
    }
}
