/*
 * Draws one hexa tile. It binds the GameObject's visibility, its size and position, its sprite and
 * its tint to the tile view model, and plays a blink, grow and fade animation when the eat signal
 * fires. Bind first stores itself as the view model's View, then subscribes to HB_Eat and binds
 * the four properties.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM.Bindings;
using DG.Tweening;


namespace MatchThree
{
    
    
    /// <summary>
    /// Generated from: HexaBlockTileView
    /// </summary>
    public class HexaBlockTileView : HexaBlockTileViewBase
    {
        
        public UnityEngine.UI.Image Img;
        
        /// <summary>
        /// Indexed by the tile's color value; only values above zero are read, so entry 0 is never
        /// used here.
        /// </summary>
        public UnityEngine.Color[] Colors;
        
        /// <summary>
        /// Indexed by the tile value, so value v needs more than v entries.
        /// </summary>
        public UnityEngine.Sprite[] Sprites;
        
        /// <summary>
        /// This sprite is shown when the value is -1.
        /// </summary>
        public UnityEngine.Sprite SpawnSlotSprite;
        
        private UnityEngine.RectTransform _thisRectTransform;
        
        private UnityEngine.RectTransform thisRectTransform
        {
            get
            {
                if ((_thisRectTransform == null))
                {
                    this._thisRectTransform = this.GetComponent<RectTransform>();
                }
                return this._thisRectTransform;
            }
        }
        
        /// <summary>
        /// Centers an nCols by nRows grid on the origin. For example, with nCols 3 and PointSize.x
        /// 100, x = -100 * (1.5 - 0.5) = -100, which is the left column's center.
        /// </summary>
        private UnityEngine.Vector3 GetSpawnPos(int nCols, int nRows)
        {
            return new Vector3() { x = -Point.PointSize.x * ((((float)(nCols)) * 1f / 2f) - 0.5f), y = -Point.PointSize.y * ((((float)(nRows)) * 1f / 2f) - 0.5f) };
        }
        
        public override void Bind()
        {
            base.Bind();
            this.HexaBlockTile.View = this;

            HexaBlockTile.HB_Eat.Subscribe((i) =>
            {
                // Active is cleared at once, before the roughly 0.85 s of tweens start.
                HexaBlockTile.Active = false;
                // Six yoyo loops of 0.075 s blink the image between full and 0.2 alpha, taking
                // 0.45 s, before the grow and fade.
                Img.DOFade(0.2f, 0.075f)
                .SetLoops(6, LoopType.Yoyo).OnComplete(() =>
                {
                    Img.transform.DOScale(2f, 0.2f);
                    Img.DOFade(0f, 0.2f).OnComplete(() =>
                    {
                        // Clearing Display deactivates the GameObject through the Display binding;
                        // the scale is then reset so a reused tile starts at normal size.
                        HexaBlockTile.Display = false;
                        Img.transform.localScale = Vector3.one;
                    });
                });
            });

            this.BindProperty(HexaBlockTile.DisplayProperty, ((bool display) => this.gameObject.SetActive(display)), true);
            this.BindProperty(HexaBlockTile.PointProperty, ((HexaPoint point) =>
            {
                // A null point leaves the size and position unchanged; either alignment places the
                // tile at the point's hexa center.
                if (point != null)
                {
                    thisRectTransform.sizeDelta = Point.PointSize;
                    if (HexaBlockTile.Align == PointAlign.BottomLeft)
                    {
                        thisRectTransform.localPosition = point.GetPosHexa(PointAlign.Center);
                    }
                    else
                    {
                        thisRectTransform.localPosition = point.GetPosHexa(PointAlign.Center);
                    }
                }
            }), true);
            this.BindProperty(HexaBlockTile.ValueProperty, ((int value) =>
            {
                // A positive value resets the tint to white before choosing the sprite; -1 swaps
                // in the spawn-slot sprite and keeps the tint, and zero or other negative values
                // change nothing.
                if (value > 0)
                {
                    Img.color = Color.white;
                    Img.sprite = Sprites[value];
                }
                else
                {
                    if (value == -1)
                    {
                        Img.sprite = SpawnSlotSprite;
                    }
                }
            }), true);

            this.BindProperty(HexaBlockTile.ColorProperty, ((int value) =>
            {
                // Only positive color values tint the image, so zero or a negative value leaves
                // the current color.
                if (value > 0)
                {
                    Img.color = Colors[value];
                }
            }), true);
        }
    }
}
