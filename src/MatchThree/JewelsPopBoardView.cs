/*
 * Board view that sizes the play area to fit its container, shows a score preview for the current
 * selection, and turns taps into board clicks. When the view model is initialized, the board is
 * made a square from the shorter side of ContentRect, capped at 800. The size is written to the
 * view model's BoardSize and applied to BoardRect. Once bound, a per-frame poll raycasts each new
 * primary-button press against the UI and sends the first tile it hits to JP_ClickOn. The same
 * Bind subscribes to CurrentItem so the estimate text appears or fades out with the selection.
 */
using System;
using System.Linq;
using uFrame.MVVM;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using SQLite4Unity3d;
using DG.Tweening;
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.Serialization;
namespace MatchThree {
    public class JewelsPopBoardView : JewelsPopBoardViewBase {
        /// <summary>
        /// Static flag shared by all board views, set after the board has been sized.
        /// </summary>
        public static bool IsSet = false;
        public RectTransform ContentRect;
        public RectTransform BoardRect;
        public Canvas MyCanvas;
        public Text TxtScoreEsimate;
        protected override void  InitializeViewModel(ViewModel model) {
             base.InitializeViewModel(model);
            var board = model as JewelsPopBoardViewModel;

            // The square uses the shorter side minus a 40 margin; for example, a 1080×1920 content
            // rect gives 1040×1040, and a 600×900 one gives 560×560.
            if (ContentRect.rect.width > ContentRect.rect.height)
                board.BoardSize =
                    new Vector2(ContentRect.rect.height - 40,
                                ContentRect.rect.height - 40);
            else
                board.BoardSize =
                    new Vector2(ContentRect.rect.width - 40,
                                ContentRect.rect.width - 40);

            // Both sides are always equal here, so checking x is enough; the 1040×1040 example
            // above is capped to 800×800.
            if (board.BoardSize.x > 800)
                board.BoardSize = new Vector2(800, 800);

            IsSet = true;
            BoardRect.sizeDelta = board.BoardSize;
        }
        public override void Bind() {
            base.Bind();

            InputHandle();

            // A non-null current item pops the estimate text in, and null fades it out.
            this.JewelsPopBoard.CurrentItemProperty
                .Subscribe(item => {
                    if (item != null) {
                        TxtScoreEsimate.gameObject.SetActive(true);
                        // Setting white restores full alpha after an earlier DOFade to 0, so the
                        // text is visible again when it reappears.
                        TxtScoreEsimate.color = Color.white;
                        TxtScoreEsimate.transform.localScale = Vector3.zero;
                        TxtScoreEsimate.transform.DOScale(Vector3.one, 0.5f);
                        // The same selected count is shown both as score and as stars; for
                        // example, 5 gives "+5" and "(5 stars)" on the next line.
                        int score = JewelsPopBoard.CountItemSelected();
                        TxtScoreEsimate.text = "+" +
                          score + " \n (" + score + " stars)";
                    }
                    else {
                        // The object is deactivated only after the 0.3 s fade has finished, so the
                        // text fades out instead of vanishing.
                        TxtScoreEsimate.DOFade(0, 0.3f).OnComplete(() => {
                            TxtScoreEsimate.gameObject.SetActive(false);
                        });
                    }

                });


        }
        private void InputHandle() {
            // Input is polled every frame, but only while the game is playing, the board is not
            // busy and no popup is open, so taps during a burst or behind a popup never reach the
            // board.
            UpdateAsObservable().Where(c => JewelsPopBoard.IsPlaying && !JewelsPopBoard.Busy &&
                PopupManager.Instance.CurrentPopup == PopupEnum.None).Subscribe(HandleClick);
        }

        public override ViewBase TilesCreateView(ViewModel viewModel) {
            // Tile views are created through the standard view instantiation; the add and remove
            // hooks below do nothing.
            return InstantiateView(viewModel);
        }

        public override void TilesAdded(ViewBase view) {
        }

        public override void TilesRemoved(ViewBase view) {
        }
        void HandleClick(Unit c) {
            // Only the frame in which the primary button goes down counts, so holding the button
            // sends no repeated clicks.
            if (Input.GetMouseButtonDown(0)) {
                var pointerEvent = new PointerEventData(EventSystem.current);
                pointerEvent.position = Input.mousePosition;
                var res = new List<RaycastResult>();
                EventSystem.current.RaycastAll(pointerEvent, res);
                // Hits are checked in the order RaycastAll returns them, and the loop stops at the
                // first item tile, so a single press sends at most one click.
                foreach (var item in res) {
                    if (item.gameObject.IsView<JewelsPopItemTileView>()) {
                        var tile = item.gameObject.GetViewModel<JewelsPopItemTileViewModel>();
                        ExecuteJP_ClickOn(tile.Point);
                        break;
                    }
                }


            }
        }
    }
}
