/*
 * Drives the on-screen piece for one block-puzzle item from its view model. When the piece is not
 * being dragged, it is shrunk to 60% and parked under one of the spawn-slot transforms. While it
 * is selected it is restored to full size, and when a board point is set it snaps to that point.
 * The selection, spawn-slot and point bindings all move or scale the same transform with DOTween,
 * and the selection and point handlers kill any running tween first so the animations do not
 * fight. Placement-score events spawn a floating "+N" text at the board's drop position.
 */
using System;
using System.Collections.Generic;
using uFrame.MVVM;
using UnityEngine;
using UniRx;
using DG.Tweening;
using MatchThree;

namespace MatchThree
{
    public class BlockPuzzleItemView : BlockPuzzleItemViewBase
    {
        private RectTransform _rectTransform;
        private CanvasGroup _canvasGroup;
        public List<Transform> SlotTransforms; 
        public bool isShadow;
        /// <summary>
        /// Tray scale for pieces; GetSpawnPos uses the same factor, so the centring offset matches
        /// the size the piece is actually drawn at.
        /// </summary>
        Vector2 scaleVector= new Vector2(0.6f, 0.6f);
        /// <summary>
        /// Offsets the piece so its grid is centred on the slot origin, using map dimension 0 along
        /// x and dimension 1 along y. For a 3x2 map with PointSize (100,100): x =
        /// -100*(1.5-0.5)*0.6 = -60 and y = -100*(1-0.5)*0.6 = -30.
        /// </summary>
        private Vector3 GetSpawnPos(bool[,] map)
        {
            var length = map.GetLength(0);
            var height = map.GetLength(1);
            return new Vector3(-Point.PointSize.x*(length * 1f / 2f - .5f)*scaleVector.x,
                -Point.PointSize.y*(height * 1f / 2f - .5f)*scaleVector.y);
        }

        public override void Bind()
        {
            base.Bind();
            _rectTransform = GetComponent<RectTransform>();
            _canvasGroup = GetComponent<CanvasGroup>();
            // Shadow copies of a piece are drawn at half opacity.
            if (isShadow)
            {
                _canvasGroup.alpha = 0.5f;
            }
            BindProperty(BlockPuzzleItem.ActiveProperty, active =>
            {
                gameObject.SetActive(active);
            });
            BindProperty(BlockPuzzleItem.IsSelectingProperty, isSelecting =>
            {
				// Stops any scale or move tween left from a spawn or an earlier release before the
				// new selection state takes effect.
				transform.DOKill();
                if (!isSelecting)
                {
                    if (BlockPuzzleItem.Active)
                    {
                        // A tween is only started while the object is active in the hierarchy;
                        // otherwise the scale is set directly.
                        if (gameObject.activeInHierarchy)
                        {
                            transform.DOScale(scaleVector, .3f);
                        }
                        else
                        {
                            transform.localScale = new Vector3(.6f, .6f, .3f);
                        }
                        // Only a slot index inside SlotTransforms reparents the piece, which then
                        // glides back to its centred slot position over 0.3 seconds.
                        if (BlockPuzzleItem.SpawnSlot >= 0 && BlockPuzzleItem.SpawnSlot < SlotTransforms.Count)
                        {
                            transform.SetParent(SlotTransforms[BlockPuzzleItem.SpawnSlot]);
                            transform.DOLocalMove(GetSpawnPos(BlockPuzzleItem.Descriptor.Map), 0.3f);
                        }
                    }
                }
                else
                {
                    // A piece being dragged is shown at full size.
                    transform.localScale = Vector3.one;
                }
            });
            BindProperty(BlockPuzzleItem.SpawnSlotProperty, slot =>
            {
                // For a valid slot the piece pops in from zero scale over 0.5 seconds and is
                // placed at once at the centred offset under that slot.
                if (slot >= 0 && slot < SlotTransforms.Count)
                {
                    transform.localScale = Vector3.zero;
                    transform.DOScale(scaleVector, 0.5f);
                    transform.SetParent(SlotTransforms[slot]);
                    transform.localPosition = GetSpawnPos(BlockPuzzleItem.Descriptor.Map);
                }else if (slot < 0)
                {

                    // A negative slot shrinks the piece away, but only if it is still visibly
                    // sized, so a piece that is already hidden is not shrunk a second time.
                    if (transform.localScale.x > 0.1f)
                    {
                        transform.DOScale(Vector3.zero, 0.5f);
                    }
                }
                else
                {
                    // A slot index at or beyond the number of slot transforms leaves the piece at
                    // full size without reparenting it.
                    transform.localScale = Vector3.one;
                }
            });
            BlockPuzzleItem.PointProperty.Where(point => point!=null).Subscribe(point =>
            {
				// Kills slot tweens so they cannot drag the piece off the board point, then sizes
				// it to exactly one cell.
				transform.DOKill();
                _rectTransform.sizeDelta = Point.PointSize;
                transform.localPosition = point.GetPos();
            });

            BlockPuzzleItem.BP_ItemPlaceScore.Subscribe(data =>
            {
                AdvancedPoolManager.Instance.SpawnText("ItemPlaceScore", "+" + data.Argument, BlockPuzzleBoardView.ItemDropPos);
            });
        }
        
    }
}
