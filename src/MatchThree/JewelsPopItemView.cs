/*
 * Draws one jewel and animates it in response to its view model. The sprite comes from ImgSprites
 * or ImgSpritesOn, indexed by Color, depending on IsSelecting, and it is refreshed whenever either
 * property changes. Display toggles the object and resizes it to a cell. A burst hides the jewel
 * and spawns a score text and a particle at its position. Point changes snap the jewel into place
 * on first assignment and tween it afterwards, with IsTweening set while a move is running.
 */
using System;
using uFrame.MVVM;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace MatchThree
{
    public class JewelsPopItemView : JewelsPopItemViewBase
    {

        public Image Img;
        public Sprite[] ImgSprites;
        public Sprite[] ImgSpritesOn;

        private RectTransform _rectTransform;


        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }
        public override void Bind()
        {
            base.Bind();
            this.JewelsPopItem.StateProperty
                .Subscribe(state =>
               {
              });

            JewelsPopItem.JP_ItemBurst.Subscribe(data => {
                // The jewel is hidden before the effects are spawned at its old local position.
                JewelsPopItem.Display = false;

                AdvancedPoolManager.Instance.
                    SpawnText("ItemBurstScore", string.Empty + data.Argument,
                    transform.localPosition);

                AdvancedPoolManager.Instance.SpawnParticle("Particle",
                    transform.localPosition);

            });



            _rectTransform = GetComponent<RectTransform>();
            this.BindProperty(
                this.JewelsPopItem.DisplayProperty, (display) =>
                {
                    gameObject.SetActive(display);
                    if (display)
                        _rectTransform.sizeDelta = Point.PointSize;
                }, true);

            this.JewelsPopItem.IsSelectingProperty
                .Subscribe((isSelecting) =>
                {


                    // Color must be a valid index into both sprite arrays, because either array
                    // can be used depending on the selection state.
                    if (!this.JewelsPopItem.IsSelecting)
                        Img.sprite = ImgSprites[this.JewelsPopItem.Color];
                    else
                        Img.sprite = ImgSpritesOn[this.JewelsPopItem.Color];
                });



            this.BindProperty(this.JewelsPopItem.ColorProperty,
               (color) =>
               {
                   if (!this.JewelsPopItem.IsSelecting)
                       Img.sprite = ImgSprites[color];
                   else
                       Img.sprite = ImgSpritesOn[color];
               }, true);


            this.JewelsPopItem.PointProperty
                .Subscribe((point) =>
                {
                    // Stopping the running move first means that a new target replaces the old
                    // tween instead of competing with it; IsTweening is cleared and set again only
                    // if a new tween starts.
                    _rectTransform.DOKill();
                    JewelsPopItem.IsTweening = false;
                    // A change from a null point to a point snaps the jewel into place with no
                    // animation; a null point leaves it where it is.
                    if ((this.JewelsPopItem.PointProperty.LastValue as Point == null) &&
                        point != null)
                        _rectTransform.localPosition = point.GetPos();
                    else if (point != null)
                    {
                        JewelsPopItem.IsTweening = true;
                        // Duration is 0.2 s per cell travelled; for example, with a cell width of
                        // 100, a move of 300 units is 3 cells and takes 0.6 s.
                        float cellDistance = Vector2.Distance(point.GetPos(), _rectTransform.localPosition) /
                            Point.PointSize.x;
                        _rectTransform.DOLocalMove(point.GetPos(),
                        (cellDistance) * 0.2f, false).OnComplete(() =>
                        {
                            // The flag drops only when the tween completes; a move killed by a
                            // newer point is handled by the reset above.
                            JewelsPopItem.IsTweening = false;
                        });
                    }
                });
        }
    }
}
