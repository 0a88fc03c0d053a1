namespace MatchThree
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using UnityEngine;
	using UnityEngine.EventSystems;
	using uFrame.IOC;
	using uFrame.Kernel;
	using uFrame.MVVM;
	using uFrame.MVVM.Bindings;
	using UniRx;
	using DG.Tweening;
	


	/// <summary>
	/// Drives board input every frame: picking up a spawned item, taking back a placed one,
	/// dragging with a hover preview, dropping, and picking a tile for the Trash skill.
	/// </summary>
	public class HexaBlockPuzzleBoardView : HexaBlockPuzzleBoardViewBase {

        public bool DebugEnable;
        public RectTransform BoardSizeRect;
        public Canvas MyCanvas;
        public MaskTilesBoard TilesBoardBg;
        public Canvas Canvas;
        public Transform DragParent;
        private Vector2 _mouseDownPos;
        private Point _lastPointDrag;
        public static Vector3 ItemDropPos;
        private HexaBlockItemView blockView;
        private bool isDrag;
        public float dragSpeed = 0.5f;
        public float minDragDistance = 100;
        public float _hitTileOffsetRate = 0.86604f;        
        
        Vector3 offSetPos;

        private void printDebug(object str)
        {
            if (DebugEnable)
            {
                Debug.Log(str);
            }
        }
        
        [Inject]
        public HexaBlockPuzzleService HexaBlockPuzzleService { get; set; }

        /// <summary>
        /// This model will be activated when you bind object
        /// </summary>
        /// <param name="model"></param>
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            // BoardSizeRect must be assigned before binding, because the view model's BoardSize is
            // read from its rect.
            if (BoardSizeRect != null)
            {
                (model as HexaBlockPuzzleBoardViewModel).BoardSize = new Vector2(BoardSizeRect.rect.width, BoardSizeRect.rect.height);
            }
            else
            {
                Debug.LogError("Please set BoardSizeRect !");
            }
        }

        /// <summary>
        /// This is where you should bind all your observables
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this.HexaBlockPuzzleBoard.GB_Init.Subscribe(_ =>
            {

            });
            InputHandle();
            // A new board stops any looping hint fade left over from an earlier hint.
            this.HexaBlockPuzzleBoard.GB_Init.Subscribe(x =>
            {
                _HintTilesParent.GetComponent<CanvasGroup>().DOKill();
            });
            this.HexaBlockPuzzleBoard.GB_DoHint.Subscribe(x =>
            {               
                // Killing first keeps repeated hints from stacking loops. The group then fades
                // between 0.6 and 0.1 every 0.5 s, forever (-1 loops).
                _HintTilesParent.GetComponent<CanvasGroup>().DOKill();
                _HintTilesParent.GetComponent<CanvasGroup>().alpha = 0.6f;
                _HintTilesParent.GetComponent<CanvasGroup>().DOFade(0.1f, 0.5f).SetLoops(-1, LoopType.Yoyo);
            });

        }
       
        private void InputHandle()
        {

            // Input is ignored unless a game is running and no popup is open.
            this.UpdateAsObservable().Where(c => this.HexaBlockPuzzleBoard.IsPlaying && PopupManager.Instance.CurrentPopup == PopupEnum.None).Subscribe(a =>
            {             
                // With no skill chosen, the mouse drags items. Otherwise it picks a target for the
                // chosen skill.
                if (this.HexaBlockPuzzleBoard.CurrentSkill == HexaSkillEnum.None)
                {                                      
                    if (Input.GetMouseButtonDown(0))
                    {
                        var pointData = new PointerEventData(EventSystem.current);
                        pointData.position = Input.mousePosition;
                        var raycastResults = new List<RaycastResult>();
                        EventSystem.current.RaycastAll(pointData, raycastResults);
                        // Only the first tile view that yields an item is handled; the break skips
                        // any tiles behind it.
                        foreach (var r in raycastResults)
                        {
                            if (r.gameObject.IsView<HexaBlockTileView>())
                            {
                                // Resetting isDrag makes the next held frame run the drag setup
                                // again.
                                isDrag = false;
                                // on hit tiles
                                var tileView = r.gameObject.GetComponent<HexaBlockTileView>();
                                RectTransformUtility.ScreenPointToLocalPointInRectangle(BoardSizeRect, Input.mousePosition, MyCanvas.worldCamera, out _mouseDownPos);
                                var tileVm = tileView.HexaBlockTile;
                                if (tileVm.ItemView != null)
                                {
                                    // an item already in the tile
                                    blockView = tileVm.ItemView; // get item
                                    this.HexaBlockPuzzleBoard.DraggingItem = blockView.HexaBlockItem; // set drag reference

                                    MyAudioControllerService.Instance.Play(SoundEnum.ItemSelect);

                                    // IsDragging stays false until the held-button branch below
                                    // runs the drag setup.
                                    blockView.HexaBlockItem.IsDragging = false;
                                    break;
                                }
                                else if (tileVm.Value > 0 && tileVm.Value < 50)
                                {
                                    // remove the move
                                    if (this.HexaBlockPuzzleBoard.Tiles.Contains(tileVm))
                                    {
                                        blockView = this.HexaBlockPuzzleBoard.Items.ToList().Find(x => x.Active && x.Color == tileVm.Value).View
                                            as HexaBlockItemView;
                                        this.HexaBlockPuzzleBoard.DraggingItem = blockView.HexaBlockItem;
                                        this.HexaBlockPuzzleBoard.DraggingItem.Display = true;
                                        var move = this.HexaBlockPuzzleBoard.Moves.ToList().Find(
                                            x => x.ItemIndex + 1 == tileVm.Value);
                                        if (move != null)
                                        {
                                            // Removing the move and then calling UpdateBoard takes
                                            // the item off the board so it can be dragged again.
                                            this.HexaBlockPuzzleBoard.Moves.Remove(move);
                                        }
                                        else
                                        {
                                            Debug.LogError("Error old moves must be found");
                                        }
                                        this.HexaBlockPuzzleBoard.UpdateBoard();
                                        this.HexaBlockPuzzleService.SaveGame(false);

                                        MyAudioControllerService.Instance.Play(SoundEnum.ItemSelect);

                                        blockView.transform.SetParent(DragParent);
                                        blockView.transform.localPosition = _mouseDownPos;
                                        blockView.transform.localScale = Vector3.one;
                                        blockView.HexaBlockItem.IsDragging = false;                                       
                                        
                                        // As the first sibling, the shadow is drawn before the
                                        // item and so appears behind it.
                                        _DragItemShadow.transform.SetParent(blockView.transform);
                                        _DragItemShadow.transform.SetAsFirstSibling();
                                        _DragItemShadow.transform.localPosition = Vector3.zero;
                                        break;
                                    }
                                }


                            }
                        }
                    }

                    // Input.GetMouseButton is also true on the press frame, so the setup branch
                    // runs in the same frame as the pick-up.
                    if (Input.GetMouseButton(0) && this.HexaBlockPuzzleBoard.DraggingItem != null)
                    {
                        // when drag
                        Vector2 pos;
                        RectTransformUtility.ScreenPointToLocalPointInRectangle(BoardSizeRect, Input.mousePosition, MyCanvas.worldCamera, out pos);
                        if (!isDrag)
                        {
                            isDrag = true;
                            blockView.HexaBlockItem.IsDragging = true;
                            blockView.transform.transform.SetParent(DragParent);
                            blockView.transform.localPosition = _mouseDownPos;
                            blockView.transform.localScale = Vector3.one;

                            _DragItemShadow.transform.SetParent(blockView.transform);
                            _DragItemShadow.transform.SetAsFirstSibling();
                            _DragItemShadow.transform.localPosition = Vector3.zero;
                            _DragItemShadow.transform.localScale = Vector3.one;

                        }
                        else
                        {
                            // on dragging
                            var newPos = Vector3.Lerp(blockView.transform.localPosition, pos + blockView.DragOffsetY, dragSpeed);
                            blockView.transform.localPosition = newPos;

                            // find nearest point
                            var endPos = DragParent.transform.InverseTransformPoint(blockView.HexaBlockItem.RootTile.View.transform.position);
                            // For example, with Point.PointSize.y = 100 the threshold is 0.86604 *
                            // 100 * 0.75 ≈ 65 units.
                            var hitThreshold = _hitTileOffsetRate * Point.PointSize.y * 0.75f;
                            var foundHit = false;
                            for (var index = 0; index < HexaBlockPuzzleBoard.BgTiles.Count; index++)
                            {
                                var bgTile = HexaBlockPuzzleBoard.BgTiles[index];
                                var dis = (endPos - bgTile.View.transform.localPosition).magnitude;
                                // The first background tile in BgTiles order within the threshold
                                // wins, not the closest one.
                                if (dis <= hitThreshold)
                                {
                                    // in drag area
                                    if (_lastPointDrag != bgTile.Point)
                                    {
                                        _lastPointDrag = bgTile.Point;
                                        ExecuteHB_DragOn(_lastPointDrag);               
                                    }
                                    foundHit = true;
                                    break;
                                }
                            }                          
                            // Leaving every tile hides the shadow preview once and clears the drop
                            // target.
                            if (!foundHit && _lastPointDrag != null)
                            {
                                _lastPointDrag = null;
                                foreach (var shadowTile in HexaBlockPuzzleBoard.ShadowTiles)
                                {
                                    shadowTile.Active = false;
                                    shadowTile.Display = false;
                                }
                            }
                        }
                    }

                    // On release the item always tweens back to SpawnPos over 0.3 s under the
                    // items parent. Whether it is placed is left to HB_PlaceOn.
                    if (Input.GetMouseButtonUp(0) && this.HexaBlockPuzzleBoard.DraggingItem != null)
                    {
                        blockView.transform.SetParent(_ItemsParent);
                        blockView.transform.DOLocalMove(blockView.SpawnPos, 0.3f);
                        if (_lastPointDrag != null)
                        {
                            // A drop counts only if a tile was hovered on the last drag frame.
                            ExecuteHB_PlaceOn(_lastPointDrag);
                        }
                        else
                        {

                            MyAudioControllerService.Instance.Play(SoundEnum.ItemMoveFail);

                        }
                        // All drag state is cleared so the next press starts fresh.
                        blockView = null;
                        this.HexaBlockPuzzleBoard.DraggingItem.IsDragging = false;
                        this.HexaBlockPuzzleBoard.DraggingItem = null;
                        _lastPointDrag = null;
                        isDrag = false;
                    }

                }
                else
                {
                    // Only the Trash skill takes board input here. Other skills do nothing on
                    // click.
                    var skill = HexaBlockPuzzleService.HexaBlockPuzzleRoot.ChoosingSkill;
                    if (skill.SkillType == HexaSkillEnum.Trash)
                    {
                        if (Input.GetMouseButtonDown(0))
                        {
                            var pointData = new PointerEventData(EventSystem.current);
                            pointData.position = Input.mousePosition;
                            var raycastResults = new List<RaycastResult>();
                            EventSystem.current.RaycastAll(pointData, raycastResults);
                            foreach (var r in raycastResults)
                            {
                                // Only the first board tile in the raycast results adds the
                                // Trash move and deducts the price; the break skips the tiles
                                // behind it.
                                if (r.gameObject.IsView<HexaBlockTileView>())
                                {
                                    // on hit tiles
                                    var tileVm = r.gameObject.GetViewModel<HexaBlockTileViewModel>();
                                    if (this.HexaBlockPuzzleBoard.Tiles.Contains(tileVm))
                                    {
                                        // The Trash move records no tile. The skill is cleared
                                        // before the coins are deducted and the board is updated.
                                        this.HexaBlockPuzzleBoard.Moves.Add(new HexaBlockPuzzleMove() { MoveType = HexaSkillEnum.Trash });
                                        this.HexaBlockPuzzleService.HexaBlockPuzzleRoot.ChoosingSkill = null;
                                        // The root view writes every Coin change to PlayerPrefs,
                                        // so this deduction is saved at once.
                                        this.HexaBlockPuzzleService.HexaBlockPuzzleRoot.Coin -= skill.Price;
                                        this.HexaBlockPuzzleBoard.UpdateBoard();
                                        break;
                                    }
                                }

                            }
                        }
                    }


                }
            });
        }

        #region Collection Builders

        /// <summary>
        /// This method will create your view for the corresponding view model
        /// </summary>
        /// <returns></returns>
        public override ViewBase BgTilesCreateView(ViewModel viewModel)
        {
            var result = InstantiateView(viewModel);
            result.transform.localScale = new Vector3(1.05f, 1.05f, 1.05f);
            return result;
        } // End BgTiles

        /// <summary>
        /// This method allows you to do any view activation/setup that you need to do
        /// once the view has been added into the view lifecycle.
        /// </summary>
        public override void BgTilesAdded(ViewBase view)
        {
        } // End BgTiles

        /// <summary>
        /// This method allows you to do any teardown that you need to do for your view
        /// </summary>
        public override void BgTilesRemoved(ViewBase view)
        {
        } // End BgTiles

        /// <summary>
        /// This method will create your view for the corresponding view model
        /// </summary>
        /// <returns></returns>
        public override ViewBase SlotsCreateView(ViewModel viewModel)
        {
            return InstantiateView(viewModel);
        } // End Slots

        /// <summary>
        /// This method allows you to do any view activation/setup that you need to do
        /// once the view has been added into the view lifecycle.
        /// </summary>
        public override void SlotsAdded(ViewBase view)
        {
        } // End Slots

        /// <summary>
        /// This method allows you to do any teardown that you need to do for your view
        /// </summary>
        public override void SlotsRemoved(ViewBase view)
        {
        } // End Slots

        /// <summary>
        /// This method will create your view for the corresponding view model
        /// </summary>
        /// <returns></returns>
        public override ViewBase SpawnBgTilesCreateView(ViewModel viewModel)
        {
            return InstantiateView(viewModel);
        } // End SpawnBgTiles

        /// <summary>
        /// This method allows you to do any view activation/setup that you need to do
        /// once the view has been added into the view lifecycle.
        /// </summary>
        public override void SpawnBgTilesAdded(ViewBase view)
        {
        } // End SpawnBgTiles

        /// <summary>
        /// This method allows you to do any teardown that you need to do for your view
        /// </summary>
        public override void SpawnBgTilesRemoved(ViewBase view)
        {
        } // End SpawnBgTiles

        /// <summary>
        /// This method will create your view for the corresponding view model
        /// </summary>
        /// <returns></returns>
        public override ViewBase BgTiles2CreateView(ViewModel viewModel)
        {
           
            return InstantiateView(viewModel);
        } // End BgTiles2

        /// <summary>
        /// This method allows you to do any view activation/setup that you need to do
        /// once the view has been added into the view lifecycle.
        /// </summary>
        public override void BgTiles2Added(ViewBase view)
        {
          
        } // End BgTiles2

        /// <summary>
        /// This method allows you to do any teardown that you need to do for your view
        /// </summary>
        public override void BgTiles2Removed(ViewBase view)
        {
        } // End BgTiles2

        /// <summary>
        /// This method will create your view for the corresponding view model
        /// </summary>
        /// <returns></returns>
        public override ViewBase BgTiles3CreateView(ViewModel viewModel)
        {
            var result = InstantiateView(viewModel);
            result.transform.localScale = new Vector3(1.243f, 1.243f, 1.243f);
            return result;
        } // End BgTiles3

        /// <summary>
        /// This method allows you to do any view activation/setup that you need to do
        /// once the view has been added into the view lifecycle.
        /// </summary>
        public override void BgTiles3Added(ViewBase view)
        {
        } // End BgTiles3

        /// <summary>
        /// This method allows you to do any teardown that you need to do for your view
        /// </summary>
        public override void BgTiles3Removed(ViewBase view)
        {
        } // End BgTiles3

        /// <summary>
        /// This method will create your view for the corresponding view model
        /// </summary>
        /// <returns></returns>
        public override ViewBase ItemsCreateView(ViewModel viewModel)
        {
            // Item views get both parents so they can leave the items parent while dragged and
            // return to it afterwards.
            var result = base.ItemsCreateView(viewModel) as HexaBlockItemView;
            result.ItemParent = _ItemsParent;
            result.DragParent = DragParent;
            return result;
        } // End Items

        #endregion

     
    }
}
