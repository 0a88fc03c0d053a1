/*
 * Renders one board tile. Visibility follows Display, while position, size and sprite come from
 * Descriptor. A burst command plays a shrink animation and then sets Display to false, which hides
 * the tile through the Display binding.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using UnityEngine.UI;
using UniRx;
using DG.Tweening;

namespace MatchThree
{
    public class BlockPuzzleTileView : BlockPuzzleTileViewBase
    {
        public Image Img;
        public Sprite[] Sprites;

        private RectTransform thisRectTransform;

        public override void Bind()
        {
            base.Bind();
            thisRectTransform = GetComponent<RectTransform>();

            // Registered through AddBinding so the burst subscription is disposed together with
            // the view's other bindings.
            AddBinding(BlockPuzzleTile.BP_Burst.Subscribe(data =>
            {
                Observable.FromCoroutine(()=> BP_BurstExecuted(data)).Subscribe();
            }));
            BindProperty(BlockPuzzleTile.DisplayProperty, display =>
            {
                gameObject.SetActive(display);
            },true);
            
            BindProperty(BlockPuzzleTile.DescriptorProperty, descriptor =>
            {
                if (descriptor == null) return;

                // Resets the scale and rotation a previous burst animation left behind before the
                // tile is reused.
                transform.localScale = Vector3.one;
                transform.localEulerAngles = Vector3.zero;
                // For BottomLeft alignment the position is column and row times the cell size; any
                // other alignment uses Point.GetPos.
                if (BlockPuzzleTile.PointAlign == PointAlign.BottomLeft)
                {
					transform.localPosition = new Vector2(descriptor.Point.Col * Point.PointSize.x, descriptor.Point.Row * Point.PointSize.y);

                }
                else
                {
                    transform.localPosition = descriptor.Point.GetPos();
                }
                thisRectTransform.sizeDelta = Point.PointSize;
                // Only Normal slots change sprite; other slot types keep whatever sprite the image
                // already has.
                if (descriptor.SlotType == BlockPuzzleSlotType.Normal)
                {
                    // Value indexes Sprites, so it must stay within the array for normal tiles.
                    Img.sprite = Sprites[descriptor.Value];
                }
            },true);

        }

        /// <summary>
        /// A positive score spins the tile two full turns while shrinking over 0.75 s; otherwise it
        /// just shrinks over 0.5 s. Either tween sets Display to false when it ends.
        /// </summary>
        private IEnumerator BP_BurstExecuted(BP_BurstCommand data)
        {
            var score = data.Argument;
            if (score > 0)
            {
				transform.DOScale(Vector3.zero, .75f);
                transform.DORotate(new Vector3(0, 0, 360 * 2), .75f, RotateMode.FastBeyond360).OnComplete(() =>
                {
                    BlockPuzzleTile.Display = false;
                });

                // The coroutine finishes after 0.5 s while the 0.75 s tween keeps running.
                yield return new WaitForSeconds(0.5f);
            } 
            else
            {
                
                transform.DOScale(Vector3.zero, .5f).OnComplete(() =>
                {
                    BlockPuzzleTile.Display = false;
                });
            }
            yield return null;           
        }
    }
}
