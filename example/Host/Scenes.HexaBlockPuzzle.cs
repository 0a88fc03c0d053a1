using System.Collections.Generic;
using System.Reflection;
using MatchThree;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// The HexaBlockPuzzle scene: the root view with its board, tray and skills, the menus, the
    /// level select, and the Hexa buttons of the menu screen and the popups. Screen positions (y up,
    /// origin at the centre): the board fills 900 x 900 around (0, 250), the tray of pieces (at 0.35
    /// scale) lies around (0, -450), the skill buttons BtnUndo (price 50), BtnTrash (100) and BtnSpawn
    /// (200) at (-300, -850), (0, -850) and (300, -850), BtnHint at (400, 850); the menu screen's
    /// BtnEndlessPlay at (0, 100); the popups' buttons at (150, -200) (BtnPlayNextLevel,
    /// BtnContinueYes) and (-150, -200) (BtnCategorySelect, BtnContinueNo).
    /// </summary>
    public static partial class Scenes
    {
        const float HexaTrayScale = 0.35f;

        static void HexaBlockPuzzle()
        {
            var kernel = Kernel(new[] { typeof(LevelManagerSystemLoader), typeof(MainMenuSystemLoader), typeof(HexaBlockPuzzleSystemLoader) },
                new[] { typeof(LevelManagerService), typeof(MainMenuService), typeof(HexaBlockPuzzleService), typeof(MyAudioControllerService), typeof(AdsManagerService) });
            var levelManager = kernel.GetComponentsInChildren<LevelManagerService>()[0];
            var data = JObject.Parse(DataFile("HexaBlockPuzzleCategories.json"));
            levelManager.StandardCategoryGroups = CategoryGroups<HexaBlockPuzzleCategory>(data["StandardCategoryGroups"]);
            levelManager.EndlessCategoryGroups = CategoryGroups<HexaBlockPuzzleCategory>(data["EndlessCategoryGroups"]);

            var canvas = ScreenCanvas();
            HexaPrefabs();
            var root = HexaRoot(canvas);
            Menus(canvas);
            LevelSelect(canvas);
            HexaPopups(canvas, root);
        }

        /// <summary>The tile and piece prefabs the board's collections instantiate, in an inactive Resources root.</summary>
        static void HexaPrefabs()
        {
            var resources = new GameObject("Resources");
            resources.SetActive(false);
            var tile = Child(resources, "HexaBlockTileView");
            var tileView = tile.AddComponent<HexaBlockTileView>();
            tileView.Img = tile.AddComponent<Image>();
            tileView.Colors = new[] { Color.white, new Color(0.9f, 0.9f, 0.9f, 1), new Color(0.6f, 0.6f, 0.6f, 1), new Color(0.3f, 0.3f, 0.3f, 1) };
            var sprites = new Sprite[10];
            for (int i = 0; i < sprites.Length; i++) sprites[i] = new Sprite("Piece" + i);
            tileView.Sprites = sprites;
            tileView.SpawnSlotSprite = new Sprite("SpawnSlot");
            HexaItem(resources, "HexaBlockItemView");
        }

        /// <summary>A piece: its tiles sit under CenteringPoint, which the view moves to keep the piece's pivot at their centre.</summary>
        static HexaBlockItemView HexaItem(GameObject parent, string name)
        {
            var item = Child(parent, name);
            item.AddComponent<CanvasGroup>();
            var view = item.AddComponent<HexaBlockItemView>();
            view.CenteringPoint = (RectTransform)Child(item, "CenteringPoint").transform;
            view.RotateRectTransform = view.CenteringPoint;
            HexaField(view, "_TilesParent", view.CenteringPoint);
            return view;
        }

        /// <summary>The root view with the board, the tray, the skills and the game's texts.</summary>
        static HexaBlockPuzzleRootView HexaRoot(GameObject canvas)
        {
            var rootObject = Child(canvas, "HexaBlockPuzzleRoot");
            ((RectTransform)rootObject.transform).sizeDelta = new Vector2(1080, 1920);
            var bindUI = rootObject.AddComponent<GameRootBaseBindUIComponent>();

            var boardObject = Child(rootObject, "HexaBlockPuzzleBoard");
            boardObject.transform.localPosition = new Vector3(0, 250);
            var boardRect = (RectTransform)boardObject.transform;
            boardRect.sizeDelta = new Vector2(900, 900);
            var board = boardObject.AddComponent<HexaBlockPuzzleBoardView>();
            board.BoardSizeRect = boardRect;
            board.MyCanvas = canvas.GetComponent<Canvas>();
            board.Canvas = board.MyCanvas;
            HexaField(board, "_BgTiles3Parent", Child(boardObject, "BgTiles3").transform);
            HexaField(board, "_BgTiles2Parent", Child(boardObject, "BgTiles2").transform);
            HexaField(board, "_BgTilesParent", Child(boardObject, "BgTiles").transform);
            HexaField(board, "_TilesParent", Child(boardObject, "Tiles").transform);
            var hintTiles = Child(boardObject, "HintTiles");
            hintTiles.AddComponent<CanvasGroup>();
            HexaField(board, "_HintTilesParent", hintTiles.transform);
            HexaField(board, "_ShadowTilesParent", Child(boardObject, "ShadowTiles").transform);
            board._DragItemShadow = HexaItem(boardObject, "DragItemShadow");
            board.DragParent = Child(boardObject, "DragParent").transform;

            var tray = Child(rootObject, "Tray");
            tray.transform.localPosition = new Vector3(0, -450);
            tray.transform.localScale = new Vector3(HexaTrayScale, HexaTrayScale, 1);
            HexaField(board, "_SpawnBgTilesParent", Child(tray, "SpawnBgTiles").transform);
            HexaField(board, "_SlotsParent", Child(tray, "Slots").transform);
            HexaField(board, "_ItemsParent", Child(tray, "Items").transform);

            var root = rootObject.AddComponent<HexaBlockPuzzleRootView>();
            root._Board = board;
            root.LevelMode = new List<GameObject>();
            root.EndlessMode = new List<GameObject>();
            root.TxtScore = HexaText(rootObject, "TxtScore", new Vector3(0, 850));
            root.TxtStatus = HexaText(rootObject, "TxtStatus", new Vector3(0, 750));
            var hint = HexaButton(rootObject, "BtnHint", new Vector3(400, 850), bindUI.ExecuteGameRoot_Hint);
            root.ButtonHint = hint.transform;
            root.TxtUseHint = HexaText(hint.gameObject, "TxtUseHint", Vector3.zero);

            var skills = Child(rootObject, "Skills");
            skills.transform.localPosition = new Vector3(0, -850);
            HexaField(root, "_SkillsParent", skills.transform);
            HexaField(root, "_SkillsViewFirst", true);
            HexaSkill(skills, "BtnUndo", new Vector3(-300, 0), HexaSkillEnum.Undo, 50);
            HexaSkill(skills, "BtnTrash", new Vector3(0, 0), HexaSkillEnum.Trash, 100);
            HexaSkill(skills, "BtnSpawn", new Vector3(300, 0), HexaSkillEnum.Spawn, 200);
            return root;
        }

        static void HexaSkill(GameObject parent, string name, Vector3 position, HexaSkillEnum type, int price)
        {
            var button = HexaButton(parent, name, position, null);
            var view = button.gameObject.AddComponent<HexaBlockPuzzleSkillView>();
            view._SkillType = type;
            view._Price = price;
            view.Icon = Child<Image>(button.gameObject, "Icon");
            view.Icon.raycastTarget = false;
            view.TxtPrice = HexaText(button.gameObject, "TxtPrice", Vector3.zero);
        }

        /// <summary>
        /// The endless button on the menu screen, and the texts and buttons of the popups the Hexa
        /// views show (Win, GameOver, ConfirmPlay), added to the popups of the scene's PopupManager.
        /// </summary>
        static void HexaPopups(GameObject canvas, HexaBlockPuzzleRootView root)
        {
            var bindUI = root.GetComponent<GameRootBaseBindUIComponent>();
            var menu = canvas.GetComponentsInChildren<MenuScreenViewBase>(true)[0].ScreenUIContainer;
            HexaButton(menu, "BtnEndlessPlay", new Vector3(0, 100), root.BtnEndlessPlay);
            var container = canvas.GetComponentsInChildren<PopupManager>(true)[0].PopupContainer;

            var win = HexaPopup(container, "PopupWin", PopupEnum.Win);
            root.TxtCongratulation = HexaText(win, "TxtCongratulation", new Vector3(0, 100));
            root.BtnPlayNextLevel = HexaButton(win, "BtnPlayNextLevel", new Vector3(150, -200), bindUI.ExecuteGameRoot_PlayNext).gameObject;
            root.BtnCategory = HexaButton(win, "BtnCategorySelect", new Vector3(-150, -200), null).gameObject;
            root.BtnCategory.AddComponent<SceneChangeButton>().ToScreen = SubScreenState.Category;

            var gameOver = HexaPopup(container, "PopupGameOver", PopupEnum.GameOver);
            root.TxtGameOverScore = HexaText(gameOver, "TxtGameOverScore", new Vector3(0, 200));
            root.TxtGameOverBest = HexaText(gameOver, "TxtGameOverBest", new Vector3(0, 100));
            root.TxtGameOverCoin = HexaText(gameOver, "TxtGameOverCoin", new Vector3(0, 0));
            root.GameOverNewBest = Child(gameOver, "GameOverNewBest");

            var confirm = HexaPopup(container, "PopupConfirmPlay", PopupEnum.ConfirmPlay);
            HexaText(confirm, "TxtConfirm", new Vector3(0, 100)).text = "Continue the saved game?";
            HexaButton(confirm, "BtnContinueYes", new Vector3(150, -200), root.BtnContinueYes);
            HexaButton(confirm, "BtnContinueNo", new Vector3(-150, -200), root.BtnContinueNo);
        }

        /// <summary>The container's popup of that kind, or a new blank one.</summary>
        static GameObject HexaPopup(Transform container, string name, PopupEnum popup)
        {
            foreach (var held in container.GetComponentsInChildren<PopupItem>(true))
            {
                if (held.Popup == popup) return held.gameObject;
            }
            var popupObject = Child(container.gameObject, name);
            ((RectTransform)popupObject.transform).sizeDelta = new Vector2(800, 800);
            popupObject.AddComponent<GAui>();
            popupObject.AddComponent<PopupItem>().Popup = popup;
            popupObject.SetActive(false);
            return popupObject;
        }

        static Text HexaText(GameObject parent, string name, Vector3 position)
        {
            var text = Child<Text>(parent, name);
            text.transform.localPosition = position;
            text.raycastTarget = false;
            return text;
        }

        static Button HexaButton(GameObject parent, string name, Vector3 position, UnityAction onClick)
        {
            var button = Child<Button>(parent, name);
            button.transform.localPosition = position;
            ((RectTransform)button.transform).sizeDelta = new Vector2(200, 120);
            button.gameObject.AddComponent<Image>();
            if (onClick != null) button.onClick.AddListener(onClick);
            return button;
        }

        /// <summary>Sets a serialized field the inspector would fill, protected ones included.</summary>
        static void HexaField(object target, string name, object value)
        {
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (field == null) continue;
                field.SetValue(target, value);
                return;
            }
        }
    }
}
