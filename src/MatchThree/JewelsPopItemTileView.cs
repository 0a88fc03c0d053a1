/*
 * Draws a board tile background. It shows or hides the tile together with its Active flag and
 * resizes it to Point.PointSize when that flag changes. It shows the Hint image while the tile is
 * selecting. The tile is placed at its point's position only the first time it receives a point.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
namespace MatchThree {
    public class JewelsPopItemTileView : JewelsPopItemTileViewBase {
        public Image Img;
        public Image Hint;
        private RectTransform _rectTransform;
        protected override void  InitializeViewModel(ViewModel model) {
             base.InitializeViewModel(model);
        }
        public override void Bind() {
            base.Bind();
            // The RectTransform is fetched before the bindings so their callbacks can resize and
            // place it.
            _rectTransform = GetComponent<RectTransform>();
            this.BindProperty(JewelsPopItemTile.ActiveProperty, display => {
                gameObject.SetActive(display);
                _rectTransform.sizeDelta = Point.PointSize;
            }, true);

            this.BindProperty(JewelsPopItemTile.IsSelectingProperty, isSelecting => {
                Hint.gameObject.SetActive(isSelecting);
            }, true);

            this.JewelsPopItemTile.PointProperty.Subscribe(point => {
                // LastValue holds the previous point, so only a change from null to a point moves
                // the tile, and later point changes leave it where it is.
                if (JewelsPopItemTile.PointProperty.LastValue as Point == null &&
                    point != null) {
                    _rectTransform.localPosition = point.GetPos();
                }


            }).DisposeWith(this.gameObject);
        }
    }
}
