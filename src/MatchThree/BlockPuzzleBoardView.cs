/*
 * Turns pointer input into drag-and-drop of block pieces onto a grid. Each frame, HandlePointer
 * runs only while the board is playing and no popup is open. On press it raycasts the UI for a
 * piece's tile, stores that piece as the board's DragItem and reparents it under DragParent. While
 * the button is held it eases DragParent toward the pointer and executes BP_DragOn whenever the
 * grid cell under it changes. On release it computes ItemDropPos, executes BP_PlaceOn and clears
 * the drag state.
 */
using MatchThree;

using UnityEngine;
using UnityEngine.UI;
using UniRx;
using System;

using UniRx.Diagnostics;

using DG.Tweening;
using UnityEngine.EventSystems;
using System.Collections.Generic;

namespace MatchThree
{
public class BlockPuzzleBoardView : BlockPuzzleBoardViewBase
{
    public RectTransform BoardSizeRect;
    public Canvas MyCanvas;
    public MaskTilesBoard TilesBoardBg;
    /// <summary>
    /// Pointer position at press, in canvas-local space; every later drag delta is measured from
    /// it.
    /// </summary>
    private Vector2 _mouseDownPos;
    /// <summary>
    /// DragParent's local position at press; the drag target is this plus the pointer delta.
    /// </summary>
    private Vector2 startPos;
    public Transform DragParent;
    /// <summary>
    /// Lerp factor per frame: 0.5 moves the piece halfway from its current spot to the target on
    /// each update, so it trails the pointer.
    /// </summary>
    public float dragSpeed = 0.5f;

    /// <summary>
    /// Last cell passed to BP_DragOn, compared each frame so the command runs only when the cell
    /// changes; set to null on release.
    /// </summary>
    private Point placePoint;
    // sau tha ra day biet đau
    public static Vector3 ItemDropPos;
    protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
    {
        base.InitializeViewModel(model);
        // The rect's width and height become the view model's BoardSize; without the rect only an
        // error is logged.
        if (BoardSizeRect != null)
        {
            (model as BlockPuzzleBoardViewModel).BoardSize = new Vector2(BoardSizeRect.rect.width, BoardSizeRect.rect.height);
        }
        else
        {
            Debug.LogError("Please set BoardSizeRect !");
        }
    }

    public override void Bind()
    {
        base.Bind();
        
        InputHandle();
        // On each GB_Init event the current map is populated with true and handed to the
        // background tiles.
        AddBinding(BlockPuzzleBoard.GB_Init.Subscribe(_ =>
        {
            var mask = BlockPuzzleBoard.GetCurrentMap();
            mask.Populate(true);
            TilesBoardBg.Init(mask);
        }));
    }

    void InputHandle()
    {
        var observable = this.UpdateAsObservable().Where(c => BlockPuzzleBoard.IsPlaying && PopupManager.Instance.CurrentPopup == PopupEnum.None);
        observable.Subscribe(HandlePointer);
    }

    public override uFrame.MVVM.ViewBase TilesCreateView(uFrame.MVVM.ViewModel viewModel)
    {
        return base.TilesCreateView(viewModel);
    }

    public override void TilesAdded(uFrame.MVVM.ViewBase view)
    {
        base.TilesAdded(view);
    }

    public override void TilesRemoved(uFrame.MVVM.ViewBase view)
    {
        base.TilesRemoved(view);
    }

    void HandlePointer(Unit a)
    {
        if (Input.GetMouseButtonDown(0))
        {
            //Creating a new PointerEventData with the current EventSystem
            PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
            //Setting the position to the current mouse position
            eventDataCurrentPosition.position = Input.mousePosition;
            //Getting a list of all raycast targets hit by the mouse position
            List<RaycastResult> results = new List<RaycastResult>();
            EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
            foreach (RaycastResult result in results)
            {
                // Only hits on tile views count; the tile's parent is read as the piece. The first
                // hit whose piece has a view model wins.
                if (result.gameObject.IsView<BlockPuzzleTileView>())
                {
                    BlockPuzzleItemView blockPuzzleItemView = result.gameObject.transform.parent.GetComponent<BlockPuzzleItemView>();
                    var iten = blockPuzzleItemView.GetViewModel<BlockPuzzleItemViewModel>();
                    if (iten != null)
                    {
                        BlockPuzzleBoard.DragItem = iten;
                       
                        MyAudioControllerService.Instance.Play(SoundEnum.ItemSelect);
                        RectTransformUtility.ScreenPointToLocalPointInRectangle(MyCanvas.transform as RectTransform, Input.mousePosition, MyCanvas.worldCamera, out _mouseDownPos);
                        // DragParent is moved onto the piece first, so after reparenting the piece
                        // sits at DragParent's origin.
                        DragParent.position = blockPuzzleItemView.transform.position;
                        blockPuzzleItemView.transform.SetParent(DragParent);
                        startPos = DragParent.transform.localPosition;
                        break;
                    }
                }
            }
        }

        if (Input.GetMouseButton(0) && BlockPuzzleBoard.DragItem != null)
        {
            Vector2 onHoldMouse;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(MyCanvas.transform as RectTransform, Input.mousePosition, MyCanvas.worldCamera, out onHoldMouse);
            var delta = onHoldMouse - _mouseDownPos;

            // Half a tile is added upward to the current position before easing. Example: local
            // (0,0), PointSize.y 100, target (200,0), dragSpeed 0.5 gives Lerp((0,50),(200,0),0.5)
            // = (100,25).
            var realDelta = Vector3.Lerp(DragParent.transform.localPosition + new Vector3(0, Point.PointSize.y / 2),startPos + delta, dragSpeed);
            DragParent.transform.localPosition = realDelta;

            // Half a tile is added on both axes before GetPoint, so the sample point is offset by
            // half a cell from the piece position.
            var currentPoint = ((Vector2)(realDelta + new Vector3(Point.PointSize.x / 2, Point.PointSize.y / 2))).GetPoint();
            if (placePoint != currentPoint)
            {
                placePoint = currentPoint;
                ExecuteBP_DragOn(currentPoint);
            }
        }

        if (Input.GetMouseButtonUp(0) && BlockPuzzleBoard.DragItem != null)
        {
            Vector2 onHoldMouse;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(MyCanvas.transform as RectTransform, Input.mousePosition, MyCanvas.worldCamera, out onHoldMouse);
            var delta = onHoldMouse - _mouseDownPos;
            // Repeats the drag math so the drop cell follows the same calculation as the hold;
            // DragParent is not moved here.
            var realDelta = Vector3.Lerp(DragParent.transform.localPosition + new Vector3(0, Point.PointSize.y / 2),startPos + delta, dragSpeed);

            var currentPoint = ((Vector2)(realDelta + new Vector3(Point.PointSize.x / 2, Point.PointSize.y / 2))).GetPoint();
            // Subtracting the negative offset adds PointSize times (size/2 - 0.5). Example: a map
            // 3 long in dimension 0 with PointSize.x 100 gives x = realDelta.x + 100.
            ItemDropPos = realDelta - new Vector3
            {
                //Calculator OFFSET
                x = -Point.PointSize.x * (BlockPuzzleBoard.DragItem.Descriptor.Map.GetLength(0) * 1f / 2f - 0.5f),
                y = -Point.PointSize.y * (BlockPuzzleBoard.DragItem.Descriptor.Map.GetLength(1) * 1f / 2f - 0.5f)
            };
            ExecuteBP_PlaceOn(currentPoint);

            // The hold and release branches both require a non-null DragItem, so clearing it ends
            // the drag.
            BlockPuzzleBoard.DragItem = null;
            placePoint = null;
        }
    }
}
}
