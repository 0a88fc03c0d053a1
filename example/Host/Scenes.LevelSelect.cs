using System.Collections.Generic;
using MatchThree;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// The level select of every game's scene: the category pages, the level pages and the unlock
    /// popup. Built after the menus, the pages go into the category and level select screens and
    /// the popup into their PopupManager; built alone, all is shown at once. Screen positions (y
    /// up, origin at the centre): category j of the shown group at (0, 660 - 160 j); level slot i
    /// of the shown page at (-225 + 150 (i % 4), -150 - 150 (i / 4)); BtnCategories (asks for the
    /// category screen) at (0, -700); the unlock popup's BtnClose at (0, -100).
    /// </summary>
    public static partial class Scenes
    {
        public static void LevelSelect(GameObject canvas)
        {
            var prefabs = PrefabRoot();
            var view = Child(canvas, "LevelSelectRoot").AddComponent<LevelSelectRootView>();
            var pageDot = PageDot(prefabs);

            var categoryGroupSnap = Snap(ScreenContainer(canvas, "CategorySelectScreen", view.gameObject), "CategoryGroupSnap", new Vector2(0, 500), new Vector2(1000, 600), pageDot);
            var categoryGroup = Prefab<CategoryGroupView>(prefabs, "CategoryGroupView");
            Placement(categoryGroup.gameObject, new Vector2(0, 160), new Vector2(0, -160), 1);
            categoryGroup.CategoryPrefab = CategoryPrefab(prefabs);

            var levelScreen = ScreenContainer(canvas, "LevelSelectScreen", view.gameObject);
            var levelPageSnap = Snap(levelScreen, "LevelPageSnap", new Vector2(0, -300), new Vector2(1000, 700), pageDot);
            var page = Prefab<PageView>(prefabs, "PageView");
            Placement(page.gameObject, new Vector2(-225, 150), new Vector2(150, -150), 4);
            LevelSlotPrefab(prefabs);

            view.CategoryGroupSnap = categoryGroupSnap;
            view.LevelPageSnap = levelPageSnap;
            view.CategoryGroupPrefab = categoryGroup.gameObject;
            view.PagePrefab = page.gameObject;
            view.PageColors = new List<Color>();
            view.UPlayCategories = new List<uFramePlayCategory>();
            SetField(view, "_CategoryGroupsParent", categoryGroupSnap.GetComponent<ScrollRect>().content);
            SetField(view, "_PagesParent", levelPageSnap.GetComponent<ScrollRect>().content);

            var back = Widget<Button>(levelScreen, "BtnCategories", new Vector2(0, -700), new Vector2(300, 100));
            back.gameObject.AddComponent<SceneChangeButton>().ToScreen = SubScreenState.Category;

            UnlockPopup(Popups(canvas));
        }

        /// <summary>The container of the menus' screen of that name, if the menus are built.</summary>
        static GameObject ScreenContainer(GameObject canvas, string screen, GameObject otherwise)
        {
            foreach (var view in canvas.GetComponentsInChildren<SubScreenView>(true))
            {
                if (view.name == screen && view.ScreenUIContainer != null) return view.ScreenUIContainer;
            }
            return otherwise;
        }

        /// <summary>A paging scroll rect: its content lays the pages out in one row, the first centred on the rect.</summary>
        static Snap2DScrollRect Snap(GameObject parent, string name, Vector2 position, Vector2 pageSize, PaginationScript pageDot)
        {
            var snapObject = Child(parent, name);
            snapObject.transform.localPosition = position;
            var content = Child(snapObject, "Content");
            content.transform.localPosition = new Vector3(-pageSize.x / 2, 0);
            content.AddComponent<GridLayoutGroup>().cellSize = pageSize;
            Placement(content, new Vector2(pageSize.x / 2, 0), new Vector2(pageSize.x, 0), int.MaxValue);
            snapObject.AddComponent<ScrollRect>().content = (RectTransform)content.transform;
            var snap = snapObject.AddComponent<Snap2DScrollRect>();
            snap.PaginationContainer = Child(snapObject, "Pagination").transform;
            snap.PaginationContainer.localPosition = new Vector3(0, -pageSize.y / 2);
            snap.PaginationPrefab = pageDot;
            return snap;
        }

        /// <summary>The page dot prefab of the snapped lists: one per page, lit on the shown one.</summary>
        static PaginationScript PageDot(GameObject prefabs)
        {
            var dot = Prefab<PaginationScript>(prefabs, "PageDot");
            ((RectTransform)dot.transform).sizeDelta = new Vector2(30, 30);
            dot.gameObject.AddComponent<Image>().raycastTarget = false;
            return dot;
        }

        static GameObject CategoryPrefab(GameObject prefabs)
        {
            var category = Prefab<CategoryView>(prefabs, "CategoryView");
            var go = category.gameObject;
            ((RectTransform)go.transform).sizeDelta = new Vector2(600, 140);
            go.AddComponent<Image>();
            go.AddComponent<Button>();
            category.TxtCategoryName = Label(go, "TxtCategoryName");
            category.TxtCategoryDesciption = Label(go, "TxtCategoryDesciption");
            category.TxtProgress = Label(go, "TxtProgress");
            category.ImgProgressFill = Mark(go, "ImgProgressFill").GetComponent<Image>();
            category.Lock = Mark(go, "Lock");
            category.Unlock = Mark(go, "Unlock");
            category.PreviousLock = Mark(go, "PreviousLock");
            category.StarLock = Mark(go, "StarLock");
            category.TxtStarUnlockNeeded = Label(category.StarLock, "TxtStarUnlockNeeded");
            return go;
        }

        static void LevelSlotPrefab(GameObject prefabs)
        {
            var slot = Prefab<LevelSlotView>(prefabs, "LevelSlotView");
            var go = slot.gameObject;
            go.AddComponent<Image>().raycastTarget = false;
            slot.IsLocked = Mark(go, "IsLocked");
            slot.IsUnlocked = Mark(go, "IsUnlocked");
            slot.IsPassed = Mark(go, "IsPassed");
            slot.IsIndicated = Mark(go, "IsIndicated");
            slot.BtnHit = Widget<Button>(go, "BtnHit", Vector2.zero, new Vector2(140, 140));
        }

        static void UnlockPopup(Transform container)
        {
            var popup = Child(container.gameObject, "CategoryUnlockPopup");
            popup.SetActive(false);
            ((RectTransform)popup.transform).sizeDelta = new Vector2(700, 400);
            popup.AddComponent<Image>();
            popup.AddComponent<GAui>();
            var item = popup.AddComponent<PopupItem>();
            item.Popup = PopupEnum.CategoryUnlock;
            item.Close = Widget<Button>(popup, "BtnClose", new Vector2(0, -100), new Vector2(200, 80));
            var unlock = popup.AddComponent<UnlockPopupController>();
            unlock.StarCondition = Child(popup, "StarCondition");
            unlock.TxtStarsNeeded = Label(unlock.StarCondition, "TxtStarsNeeded");
            unlock.TxtTotalStars = Label(unlock.StarCondition, "TxtTotalStars");
            unlock.PreviousCondition = Child(popup, "PreviousCondition");
            unlock.TxtPreviousCategory = Label(unlock.PreviousCondition, "TxtPreviousCategory");
        }

        static T Prefab<T>(GameObject prefabs, string name) where T : Component
        {
            return Child<T>(prefabs, name);
        }

        /// <summary>A blank image that shows in `show` while active and lets clicks through.</summary>
        static GameObject Mark(GameObject parent, string name)
        {
            var image = Child<Image>(parent, name);
            image.raycastTarget = false;
            return image.gameObject;
        }

        static void Placement(GameObject holder, Vector2 first, Vector2 step, int columns)
        {
            var placement = holder.AddComponent<GridPlacement>();
            placement.First = first;
            placement.Step = step;
            placement.Columns = columns;
        }
    }

    /// <summary>
    /// Unity's layout pass for the placeholders: each frame the active children are put on a grid,
    /// row by row, from the centre of the first cell.
    /// </summary>
    public class GridPlacement : MonoBehaviour
    {
        public Vector2 First;
        public Vector2 Step;
        public int Columns;

        void Update()
        {
            int index = 0;
            for (int i = 0; i < transform.childCount; i++)
            {
                var child = transform.GetChild(i);
                if (!child.gameObject.activeSelf) continue;
                child.localPosition = new Vector3(First.x + index % Columns * Step.x, First.y + index / Columns * Step.y);
                index++;
            }
        }
    }
}
