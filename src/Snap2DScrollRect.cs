/*
 * Snaps a ScrollRect's content horizontally to one page per active child, moved by drag gestures
 * or the A, S and D keys. Init collects the active children as pages, links any VerticalScrollRect
 * on them to this component, and creates one pagination indicator per page. Assigning CurrentPage
 * checks the index, raises the page-changed event, updates the indicators and calls MoveToPage.
 * MoveToPage derives the target x position from the content's GridLayoutGroup. The scrollRect
 * field is looked up on demand in Start, Clear and Init, and the property setter and MoveToPage
 * depend on it being set.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(ScrollRect))]
public class Snap2DScrollRect : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler
{
    public delegate void OnPageChanged(int page);

    public bool viewFirst = false;
    public Transform PaginationContainer;
    public PaginationScript PaginationPrefab;
    public int StartAtPage = 0;

    public float SnapChangeDistance = 50f;
    public float ScrollDirectionDistance = 10f;

    private int _currentPage;

    private List<Transform> Pages = new List<Transform>();
    private List<PaginationScript> Paginations = new List<PaginationScript>();
    internal ScrollRect scrollRect;
    internal Vector2 mouseDownPos;

    private OnPageChanged _onPageChanged;

    public event OnPageChanged onPageChanged
    {
        add
        {
            _onPageChanged += value;
        }
        remove
        {
            _onPageChanged -= value;
        }
    }

    /// <summary>
    /// Only an in-range value is stored and announced, and handlers run before _currentPage
    /// changes. Indicators and position are refreshed either way, so with 3 pages, setting 3 leaves
    /// page 2 selected and re-centres it.
    /// </summary>
    private int CurrentPage
    {
        get
        {
            return _currentPage;
        }
        set
        {
            if (value >= 0 && value < scrollRect.content.ChildCountActive())
            {
                if (_onPageChanged != null)
                {
                    _onPageChanged(value);
                }
                _currentPage = value;
            }
            for (int i = 0; i < Paginations.Count; i++)
            {
                Paginations[i].IsIndicator = i == CurrentPage;
            }
            MoveToPage(CurrentPage);
        }
    }


    void Start()
    {
        if (scrollRect == null)
        {
            scrollRect = GetComponent<ScrollRect>();
        }

        if (viewFirst)
        {
            Init();
        }
    }

    /// <summary>
    /// Without deleteChildren this calls Init and then empties both lists, so the indicators Init
    /// created stay under PaginationContainer but are no longer tracked.
    /// </summary>
    public void Clear(bool deleteChildren = false)
    {
        if (scrollRect == null)
        {
            scrollRect = GetComponent<ScrollRect>();
        }

        if (deleteChildren)
        {
            scrollRect.content.DeleteAllChildren();
            PaginationContainer.DeleteAllChildren();
        }
        else
        {
            Init();
        }

        Paginations.Clear();
        Pages.Clear();
    }

    private void Update()
    {
        // D rebuilds the pages, A goes to the previous page and S to the next.
        if (Input.GetKeyDown(KeyCode.D))
        {
            Init();
        }
        if (Input.GetKeyDown(KeyCode.A))
        {
            CurrentPage = CurrentPage - 1;
        }
        if (Input.GetKeyDown(KeyCode.S))
        {
            CurrentPage = CurrentPage + 1;
        }
    }

    public void Init()
    {
        PaginationContainer.DeleteAllChildren();
        Paginations.Clear();
        Pages.Clear();

        if (scrollRect == null)
        {
            scrollRect = GetComponent<ScrollRect>();
        }

        bool scrollable = false;

        // With one active child or none, pages are still collected, but the indicator container is
        // hidden and nested vertical scrolling is turned off.
        scrollable = scrollRect.content.ChildCountActive() > 1;

        if (scrollable)
        {
            PaginationContainer.gameObject.SetActive(true);
            for (int i = 0; i < scrollRect.content.ChildCountActive(); i++)
            {
                Pages.Add(scrollRect.content.GetActiveChild(i));
                if (Pages[i].GetComponent<VerticalScrollRect>() != null)
                {
                    Pages[i].GetComponent<VerticalScrollRect>().Snap2D = this;
                    Pages[i].GetComponent<VerticalScrollRect>().Active = true;
                }
                PaginationScript item = Instantiate(PaginationPrefab);
                item.transform.SetParent(PaginationContainer, false);
                Paginations.Add(item);
            }
        }
        else
        {
            PaginationContainer.gameObject.SetActive(false);
            for (int i = 0; i < scrollRect.content.ChildCountActive(); i++)
            {
                Pages.Add(scrollRect.content.GetActiveChild(i));
                if (Pages[i].GetComponent<VerticalScrollRect>() != null)
                {
                    Pages[i].GetComponent<VerticalScrollRect>().Snap2D = this;
                    Pages[i].GetComponent<VerticalScrollRect>().Active = false;
                }
                PaginationScript item = Instantiate(PaginationPrefab);
                item.transform.SetParent(PaginationContainer, false);
                Paginations.Add(item);
            }
        }

        // StartAtPage applies only on the first Init, because it is then set to -1 and later calls
        // keep the current page. An out-of-range start page is rejected by the setter.
        CurrentPage = StartAtPage < 0 ? CurrentPage : StartAtPage;
        StartAtPage = -1;
    }

    public void MoveToPage(int index, bool tween = true)
    {
        var gl = scrollRect.content.GetComponent<GridLayoutGroup>();

        if (index >= 0 && index < scrollRect.content.ChildCountActive())
        {
            // Killing any running tween first stops two moves from fighting over the position.
            scrollRect.content.transform.DOKill();

            var pos = scrollRect.content.transform.localPosition;
            // This is the negative of the distance from the content's left edge to the centre of
            // cell index. For example, padding 10, spacing 20, cell width 300 and index 2 give
            // -(10 + 40 + 750) = -800.
            pos.x = -(gl.padding.left + gl.spacing.x * index + (index + 0.5f) * gl.cellSize.x);
            if (tween && gameObject.activeInHierarchy)
            {
                // Each cell width travelled takes 0.35 s, so moving 600 units with 300-wide cells
                // takes 0.7 s. Inactive objects are placed at once without a tween.
                var duration = Mathf.Abs(pos.x - scrollRect.content.transform.localPosition.x) / gl.cellSize.x * 0.35f;
                scrollRect.content.transform.DOLocalMove(pos, duration, true).SetEase(Ease.Linear);
            }
            else
            {
                scrollRect.content.transform.localPosition = pos;
            }
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        mouseDownPos = eventData.position;
    }

    public void OnDrag(PointerEventData eventData)
    {
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // This is the horizontal screen distance of the drag. With SnapChangeDistance 50, a drag
        // of -80 moves to the next page, +80 to the previous one, and -30 snaps back. At the first
        // or last page the setter rejects the change and re-centres.
        var swipe = eventData.position.x - mouseDownPos.x;

        if (Mathf.Abs(swipe) > SnapChangeDistance)
        {
            if (swipe < 0)
            {
                CurrentPage = CurrentPage + 1;
            }
            else
            {
                CurrentPage = CurrentPage - 1;
            }
        }
        else
        {
            MoveToPage(CurrentPage);
        }
    }
}
