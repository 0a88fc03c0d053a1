/*
 * Root game view that runs the round's intro, the cleared marker and the popups tied to game flow.
 * Per-round subscriptions live in disposables, which is cleared at each round start and in
 * ResetIntro, so a new round or leaving the play screen stops the previous intro and score watch.
 * In Endless mode a round start runs the intro coroutine and waits for the score to reach
 * TargetScore, then shows a pulsing cleared symbol. Game end either starts the bonus finalization
 * in Endless mode or shows the win or game-over popup. Arcade buttons load the save and, when one
 * exists, ask before continuing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.MVVM;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;

namespace MatchThree {
   
    public class JewelsPopRootView : JewelsPopRootViewBase {


        public List<GAui> IntroAnims;
        public CanvasGroup BoardUI;
        public CanvasGroup ClearedSymbol;
        public Button ArcadePlayBtn;

        public Button ArcadeConfirmYes;
        public Button ArcadeConfirmNo;




        /// <summary>
        /// Holds the current round's intro and score subscriptions; Clear disposes them and leaves
        /// the container reusable for the next round.
        /// </summary>
        private CompositeDisposable disposables = new CompositeDisposable();

        public override void Bind() {
            base.Bind();
            this.OnEvent<GameEndEvent>().Subscribe(OnGameEndEvent);

            this.BindButtonToHandler(ArcadeConfirmYes, () => {
                JewelsPopService.Instance.ContinueGameSave(false);

            });

            this.BindButtonToHandler(ArcadeConfirmNo, () => {
                JewelsPopService.Instance.ContinueGameSave(true);

            });


            this.BindButtonToHandler(ArcadePlayBtn, () => {

                // The save is loaded before its stats are read, so the check sees stored data.
                JewelsPopService.Instance.ArcadeSave.Load();
                // With no saved stats, the game starts through the same ContinueGameSave(true)
                // call that the No button makes; otherwise ConfirmPlay lets the player choose.
                if (JewelsPopService.Instance.ArcadeSave.GameSaveStats == null)
                    JewelsPopService.Instance.ContinueGameSave(true);
                else
                    PopupManager.Instance.ShowPopup(PopupEnum.ConfirmPlay).Subscribe();

            });



            this.OnEvent<UnloadSubscreenCommand>().Where(data => data.ScreenType ==
                typeof(PlayScreenViewModel)).Subscribe(data => {
                    ResetIntro();
                });



            JewelsPopRoot.GameRoot_Start.Subscribe(data => {
                // Clearing first stops the previous round's intro coroutine and score watch, so
                // they don't run twice.
                disposables.Clear();

                ArcadeCalBonusComponent.Reset();

                // Killing tweens also ends the endless pulse from an earlier round before the
                // symbol is hidden.
                ClearedSymbol.DOKill();
                ClearedSymbol.transform.DOKill();
                ClearedSymbol.gameObject.SetActive(false);

                if (JewelsPopRoot.PlayMode == GamePlayMode.Endless) {
                    Observable.FromCoroutine(Intro).Subscribe().AddTo(disposables);
                    // The watch fires once, on the first score at or above the target; for
                    // example, with a target of 1000, a jump from 950 to 1020 triggers it and
                    // later changes are ignored.
                    JewelsPopRoot.ScoreProperty
                    .Where(score => score >= JewelsPopRoot.TargetScore).Take(1)
                    .Subscribe(score => {


                        ClearedSymbol.gameObject.SetActive(true);

                        // The symbol fades in over 1 s while it shrinks from 3× to normal size,
                        // then pulses between 1× and 1.2× until the next round start kills it.
                        ClearedSymbol.alpha = 0;

                        ClearedSymbol.DOFade(1, 1);
                        ClearedSymbol.transform.localScale = Vector3.one * 3;
                        ClearedSymbol.transform.DOScale(Vector3.one, 1).OnComplete(() => {
                            ClearedSymbol.transform.DOScale(Vector3.one * 1.2f, 1).SetLoops(-1, LoopType.Yoyo);
                        });

                    }).AddTo(disposables);
                }


            });

            this.BindProperty(JewelsPopRoot.PlayModeProperty, mode => {
                var strMode = ((mode == GamePlayMode.Endless) ? "Stage " : "Level ");


            }, true);

            this.BindProperty(JewelsPopRoot.LevelIdProperty, levelId => {
                var level =
                    ((JewelsPopRoot.PlayMode == GamePlayMode.Endless) ? "Stage " : "Level ");


            }, true);


            // Play closes any open popup; Pause opens the pause popup.
            this.BindProperty(GameRootBase.StateProperty,
                state => {
                    if (state == GameState.Play)
                        PopupManager.Instance.ClosePopup();
                    if (state == GameState.Pause)
                        PopupManager.Instance.ShowPopup(PopupEnum.Pause).Subscribe();

                }, true);
        }


        public void ResetIntro() {
            // Clearing stops a running intro midway and ends the score watch, and the board is
            // then hidden again.
            disposables.Clear();
            
            BoardUI.DOKill();
            BoardUI.alpha = 0;

        }

        IEnumerator Intro() {
            // The board stays hidden until the intro finishes and is faded in only at the end.
            BoardUI.alpha = 0;
            // The coroutine waits until at least one intro animation is active in the hierarchy
            // and no popup is busy, so the intro does not play behind a popup.
            while (!IntroAnims.Any(x => x.gameObject.activeInHierarchy) ||
            PopupManager.Instance.Busy)
                yield return null;
            yield return new WaitForSeconds(0.5f);
            IntroAnims.ForEach(x => {

                x.MoveIn();
            });


            // Animation state is polled every 0.05 s until no intro animation is moving.
            while (IntroAnims.Any(x => x.IsAnimating()))
                yield return new WaitForSeconds(0.05f);

            yield return new WaitForSeconds(1);
            IntroAnims.ForEach(x => {
                x.MoveOut();
            });

            while (IntroAnims.Any(x => x.IsAnimating()))
                yield return new WaitForSeconds(0.05f);


            // The board fades in only after every intro animation has moved out.
            BoardUI.DOFade(1, 0.5f);
        }

        private void OnGameEndEvent(GameEndEvent data) {

            // In Endless mode, Win is not read and the bonus finalization runs instead of a popup;
            // it is tied to the scene's disposables, not to the round's.
            if (JewelsPopRoot.PlayMode == GamePlayMode.Endless) {
                ArcadeCalBonusComponent.Reset();
                Observable.FromCoroutine(ArcadeCalBonusComponent.FinalizingGame)
                      .Subscribe().AddTo(MainMenuService.SceneDisposables);
            }

            else if (data.Win)
                PopupManager.Instance.ShowPopup(PopupEnum.Win).Subscribe().AddTo(MainMenuService.SceneDisposables);
            else
                PopupManager.Instance.ShowPopup(PopupEnum.GameOver).Subscribe().AddTo(MainMenuService.SceneDisposables);
        }
    }
}
