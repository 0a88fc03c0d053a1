/*
 * Presents one placeable hex block piece. It reacts to its view model's properties and command
 * streams by positioning, scaling and animating its transform with DOTween. When a descriptor
 * arrives, the piece's cells are laid out from the spawn point. The piece is then recentred on the
 * centre of their distinct coordinates, and that centre becomes SpawnPos, the home position the
 * move-back command tweens to. Selection, hint and point changes reset or animate scale and
 * placement, and each tile view added to the piece is scaled by SlotScale and linked back to it.
 */
namespace MatchThree {
    using System.Collections.Generic;
    using System;
    using System.Linq;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.Kernel;
    using UniRx;
    using uFrame.IOC;
    using UnityEngine;
    using DG.Tweening;
    using Newtonsoft.Json.Utilities;
    
    public class HexaBlockItemView : HexaBlockItemViewBase {
        private RectTransform _rectTransform;
        private CanvasGroup _canvasGroup;
        public RectTransform RotateRectTransform;
        public RectTransform CenteringPoint;
        /// <summary>
        /// ItemParent is the parent the piece ends under after HB_MoveBack; DragParent is the space
        /// in which the move-back argument is read as a local position.
        /// </summary>
        public Transform ItemParent { get; set; }
        public Transform DragParent { get; set; }
        
        /// <summary>
        /// Uniform scale given to every tile view as it is added to this piece.
        /// </summary>
        public float SlotScale = 1.12f;
        
        private Vector2 _scaleVector = new Vector2(0.6f,0.6f);
        
        /// <summary>
        /// Set as a side effect of CenterOfVectors2: the vertical distance from the lowest distinct
        /// cell row to the centre, plus 1.25 point heights.
        /// </summary>
        internal Vector2 DragOffsetY;
        
        private Vector3 _itemCenteringPos;
        
        /// <summary>
        /// Home local position under ItemParent. It is set from the descriptor's centre, and
        /// HB_MoveBack tweens back to it.
        /// </summary>
        public Vector3 SpawnPos = Vector3.zero;

        /// <summary>
        /// Arithmetic mean of all vectors, duplicates included; a null or empty list gives zero.
        /// Example: (0,0,0) and (2,4,0) give (1,2,0).
        /// </summary>
        public Vector3 CenterOfVectors(List<Vector3> vectors) {
            var sum = Vector3.zero;
            if(vectors == null || vectors.Count == 0) {
                return sum;
            }
            foreach(var vec in vectors) {
                sum += vec;
            }
            return sum/vectors.Count;
        }

        /// <summary>
        /// Averages the distinct x values and the distinct y values separately, so repeated rows or
        /// columns do not pull the centre. Example: (0,0), (10,0) and (0,10) give x {0,10} and y
        /// {0,10}, so the centre is (5,5), where CenterOfVectors would give about (3.33,3.33).
        /// Needs a non-empty list, since Min throws on an empty one.
        /// </summary>
        public Vector3 CenterOfVectors2(List<Vector3> vectors) {
            var xList = new List<float>();
            xList.AddRangeDistinct(vectors.Select(x=> x.x).ToList());
            
            var yList = new List<float>();
            yList.AddRangeDistinct(vectors.Select(y => y.y).ToList());

            // With y values {0,10}, the offset is 5 - 0 + 1.25 * PointSize.y.
            DragOffsetY = new Vector2(0, yList.Sum()/yList.Count-yList.Min() + Point.PointSize.y*1.25f);
            // The Vector2 is widened to a Vector3 with z 0.
            return new Vector2(xList.Sum()/xList.Count,yList.Sum()/(yList.Count));
        }

        /// <summary>
        /// Looping hint pulse, kept so the next IsHinting change can stop it.
        /// </summary>
        private Tweener _hintTweener;

        public override void Bind() {
            base.Bind();
            // Gives the view model a reference back to this view.
            HexaBlockItem.View = this;
            _rectTransform = GetComponent<RectTransform>();
            _canvasGroup = GetComponent<CanvasGroup>();
            
            //Subscribe DisplayProperty
            this.BindProperty(HexaBlockItem.DisplayProperty, display =>
            {
                // Stops running tweens first, so none moves or scales the object after it is
                // hidden or re-shown.
                this.transform.DOKill();
                this.gameObject.SetActive(display);
            });
            
            //Subscribe DescriptorProperty
            this.BindProperty(HexaBlockItem.DescriptorProperty, descriptor =>
            {
                if(null != descriptor)
                {
                    if(HexaBlockItem.SpawnPoint != null)
                    {
                        // Cell positions of the descriptor, laid out from the spawn point; their
                        // hex centres feed the distinct-coordinate centre.
                        var poses = descriptor.PlacePoints(HexaBlockItem.SpawnPoint);
                        _itemCenteringPos = CenterOfVectors2(poses.Select(x => x.GetPosHexa(PointAlign.Center)).ToList());
                        this.SpawnPos = _itemCenteringPos ;
                        this.transform.localPosition =_itemCenteringPos;
                        // CenteringPoint is offset by the opposite amount, cancelling the shift
                        // for whatever is positioned through it.
                        CenteringPoint.localPosition = - _itemCenteringPos;
                    }
                }
                       
            });
            
            // Order matters here. The argument is set as a local position under DragParent, and
            // reparenting to ItemParent keeps that world position. As a result the 0.3 s scale and
            // move tweens start from where the piece was dropped and end at SpawnPos.
            HexaBlockItem.HB_MoveBack
                .Subscribe(data =>
                    {
                        this.transform.SetParent(DragParent);
                        this.transform.localScale = Vector3.one;
                        this.transform.localPosition = data.Argument;
                        this.transform.SetParent(ItemParent);
                        this.transform.DOScale(Vector3.one,0.3f);
                        this.transform.DOLocalMove(SpawnPos, 0.3f);
                    }
                ).DisposeWith(this.gameObject);
            
            this.BindProperty(HexaBlockItem.IsSelectingProperty, isSelecting =>
            {
                // On deselect, an active piece eases back to full scale, or snaps there when
                // inactive in the hierarchy; on select it snaps to full scale at once.
                if(false == isSelecting)
                {
                    if(true == HexaBlockItem.Active)
                    {
                        if(gameObject.activeInHierarchy)
                        {
                            this.transform.DOScale(Vector3.one,0.3f);
                        }
                        else
                        {
                            this.transform.localScale = Vector3.one;
                        }
                    }
                }
                else
                {
                    this.transform.localScale = Vector3.one;
                }
            });
            
            HexaBlockItem.PointProperty
                .Where(point => point != null)
                .Subscribe(point =>
                {
                    // Killing tweens keeps an unfinished move-back from pulling the piece off its
                    // new board point after it is placed.
                    this.transform.DOKill();
                    _rectTransform.sizeDelta = Point.PointSize;
                    _rectTransform.localPosition = point.GetPosHexa(PointAlign.Center);
                }).DisposeWith(this.gameObject);
            
            this.HexaBlockItem.HB_ShowPlaceScore
                .Subscribe(data =>
                    {
                        // Spawns the placement score as text at the board's score position; an
                        // argument of 30 shows "+30".
                        AdvancedPoolManager.Instance.SpawnText("ItemPlaceScore","+"+data.Argument, HexaBlockPuzzleBoardController.PlaceScorePosition);
                    }
                ).DisposeWith(this.gameObject);
            
            HexaBlockItem.IsHintingProperty.Subscribe(value =>
            {
                // Any earlier pulse is killed and the tile container reset to scale 1 before a new
                // one starts, so repeated toggles never stack tweens.
                if(null != _hintTweener)
                {
                    _hintTweener.Kill();
                    _hintTweener = null;
                }
                _TilesParent.localScale = Vector3.one;
                if(value)
                {
                    // Endless yoyo between scale 1 and 1.2 in x and y, each half taking 0.3 s.
                    _hintTweener = _TilesParent.DOScale(new Vector3(1.2f,1.2f),
                        0.3f ).SetLoops(-1,LoopType.Yoyo);
                }
            }).DisposeWith(this.gameObject);

            
        }
        
        public override void TilesAdded(ViewBase view)
        {
            base.TilesAdded(view);
            // Each added tile is scaled by SlotScale (1.12 by default) and told its owning item
            // view. The view must be a HexaBlockTileView, or the cast yields null and the member
            // access throws.
            view.transform.localScale = new Vector3(SlotScale,SlotScale,SlotScale);
            (view as HexaBlockTileView).HexaBlockTile.ItemView = this;
        }

    }
}
