/*
 * Builds the HexaBlockPuzzle scene in a fixed order: the kernel with its loaders and services; the
 * standard and endless category groups, read from one JSON file onto the LevelManagerService; the
 * screen canvas; the prefab root; the game's root view; the menus and level select; and last the
 * Hexa popup buttons. HexaPopups has to follow Menus, because it looks up the menu screen's
 * container and the PopupWin, PopupGameOver and PopupConfirmPlay objects and adds children to
 * them. Many view fields are private and are set through SetField with their names given as
 * strings.
 */
using System.Collections.Generic;
using MatchThree;
using Newtonsoft.Json.Linq;
using UnityEngine;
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
        /// <summary>
        /// Everything under the tray inherits this scale relative to the root. A slot at local x
        /// 600 sits 210 units from the tray's centre.
        /// </summary>
        const float HexaTrayScale = 0.35f;
        /// <summary>
        /// Every Hexa button shares this size, the skill buttons included.
        /// </summary>
        static readonly Vector2 HexaButtonSize = new Vector2(200, 120);

        static void HexaBlockPuzzle()
        {
            var kernel = Kernel(new[] { typeof(LevelManagerSystemLoader), typeof(MainMenuSystemLoader), typeof(HexaBlockPuzzleSystemLoader) },
                new[] { typeof(LevelManagerService), typeof(MainMenuService), typeof(HexaBlockPuzzleService), typeof(MyAudioControllerService), typeof(AdsManagerService) });
            // Indexing with [0] needs at least one LevelManagerService under the kernel; otherwise
            // it throws.
            var levelManager = kernel.GetComponentsInChildren<LevelManagerService>()[0];
            var data = JObject.Parse(DataFile("HexaBlockPuzzleCategories.json"));
            // Both lists are assigned outright, so whatever the service held before is replaced.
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
            // The prefabs are named after their view types and sit under the root that PrefabRoot
            // returns.
            var resources = PrefabRoot();
            var tile = Child(resources, "HexaBlockTileView");
            var tileView = tile.AddComponent<HexaBlockTileView>();
            tileView.Img = tile.AddComponent<Image>();
            // Four shades, alpha 1 each: index 0 is white, then greys at 0.9, 0.6 and 0.3.
            tileView.Colors = new[] { Color.white, new Color(0.9f, 0.9f, 0.9f, 1), new Color(0.6f, 0.6f, 0.6f, 1), new Color(0.3f, 0.3f, 0.3f, 1) };
            // Ten piece sprites, Piece0 through Piece9, one for each index.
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
            // The cast throws if Child does not give this object a RectTransform.
            view.CenteringPoint = (RectTransform)Child(item, "CenteringPoint").transform;
            // CenteringPoint is the rotation rect and also the tiles' parent, so rotating or
            // recentring it moves every tile together.
            view.RotateRectTransform = view.CenteringPoint;
            SetField(view, "_TilesParent", view.CenteringPoint);
            return view;
        }

        /// <summary>The root view with the board, the tray, the skills and the game's texts.</summary>
        static HexaBlockPuzzleRootView HexaRoot(GameObject canvas)
        {
            var rootObject = Child(canvas, "HexaBlockPuzzleRoot");
            ((RectTransform)rootObject.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
            var bindUI = rootObject.AddComponent<GameRootBaseBindUIComponent>();

            var boardObject = Child(rootObject, "HexaBlockPuzzleBoard");
            boardObject.transform.localPosition = new Vector3(0, 250);
            var boardRect = (RectTransform)boardObject.transform;
            // Around (0, 250), a 900 x 900 board reaches from x -450 to 450 and from y -200 to 700
            // relative to the root.
            boardRect.sizeDelta = new Vector2(900, 900);
            var board = boardObject.AddComponent<HexaBlockPuzzleBoardView>();
            board.BoardSizeRect = boardRect;
            board.MyCanvas = canvas.GetComponent<Canvas>();
            // Both fields refer to the same Canvas.
            board.Canvas = board.MyCanvas;
            // The layers are created in this order: BgTiles3, BgTiles2, BgTiles, Tiles, HintTiles,
            // ShadowTiles. Unity UI draws later siblings on top, so tiles cover the backgrounds,
            // and the hints and shadows cover the tiles.
            SetField(board, "_BgTiles3Parent", Child(boardObject, "BgTiles3").transform);
            SetField(board, "_BgTiles2Parent", Child(boardObject, "BgTiles2").transform);
            SetField(board, "_BgTilesParent", Child(boardObject, "BgTiles").transform);
            SetField(board, "_TilesParent", Child(boardObject, "Tiles").transform);
            var hintTiles = Child(boardObject, "HintTiles");
            // A CanvasGroup of its own lets one alpha or raycast setting apply to every hint tile
            // at once.
            hintTiles.AddComponent<CanvasGroup>();
            SetField(board, "_HintTilesParent", hintTiles.transform);
            SetField(board, "_ShadowTilesParent", Child(boardObject, "ShadowTiles").transform);
            // The shadow piece sits under the board, not under the tray, so it keeps the board's
            // scale rather than 0.35.
            board._DragItemShadow = HexaItem(boardObject, "DragItemShadow");
            // DragParent is created after the layers, so it is the last sibling and a dragged
            // piece draws above all of them.
            board.DragParent = Child(boardObject, "DragParent").transform;

            var tray = Child(rootObject, "Tray");
            tray.transform.localPosition = new Vector3(0, -450);
            tray.transform.localScale = new Vector3(HexaTrayScale, HexaTrayScale, 1);
            // The spawn backgrounds, slots and items hang under the tray, so all of them take its
            // position and its 0.35 scale.
            SetField(board, "_SpawnBgTilesParent", Child(tray, "SpawnBgTiles").transform);
            SetField(board, "_SlotsParent", Child(tray, "Slots").transform);
            SetField(board, "_ItemsParent", Child(tray, "Items").transform);

            var root = rootObject.AddComponent<HexaBlockPuzzleRootView>();
            root._Board = board;
            root.LevelMode = new List<GameObject>();
            root.EndlessMode = new List<GameObject>();
            root.TxtScore = Label(rootObject, "TxtScore", new Vector3(0, 850));
            root.TxtStatus = Label(rootObject, "TxtStatus", new Vector3(0, 750));
            var hint = Widget<Button>(rootObject, "BtnHint", new Vector2(400, 850), HexaButtonSize);
            hint.onClick.AddListener(bindUI.ExecuteGameRoot_Hint);
            root.ButtonHint = hint.transform;
            // TxtUseHint sits at the hint button's centre, as its child.
            root.TxtUseHint = Label(hint.gameObject, "TxtUseHint", Vector3.zero);

            var skills = Child(rootObject, "Skills");
            skills.transform.localPosition = new Vector3(0, -850);
            SetField(root, "_SkillsParent", skills.transform);
            // The skill views already exist under Skills. The flag goes to the root view together
            // with that parent.
            SetField(root, "_SkillsViewFirst", true);
            // Under Skills at y -850, these land at (-300, -850), (0, -850) and (300, -850) on
            // screen, priced 50, 100 and 200.
            HexaSkill(skills, "BtnUndo", new Vector3(-300, 0), HexaSkillEnum.Undo, 50);
            HexaSkill(skills, "BtnTrash", new Vector3(0, 0), HexaSkillEnum.Trash, 100);
            HexaSkill(skills, "BtnSpawn", new Vector3(300, 0), HexaSkillEnum.Spawn, 200);
            return root;
        }

        static void HexaSkill(GameObject parent, string name, Vector3 position, HexaSkillEnum type, int price)
        {
            var button = Widget<Button>(parent, name, position, HexaButtonSize);
            var view = button.gameObject.AddComponent<HexaBlockPuzzleSkillView>();
            view._SkillType = type;
            view._Price = price;
            view.Icon = Child<Image>(button.gameObject, "Icon");
            // With the icon not a raycast target, a tap over it hits the button. Click only calls
            // handlers on the topmost hit object, so a hit on the icon would do nothing.
            view.Icon.raycastTarget = false;
            view.TxtPrice = Label(button.gameObject, "TxtPrice", Vector3.zero);
        }

        /// <summary>
        /// The endless button on the menu screen, and the texts and buttons of the popups the Hexa
        /// views show (Win, GameOver, ConfirmPlay), added to the popups of the scene's PopupManager.
        /// </summary>
        static void HexaPopups(GameObject canvas, HexaBlockPuzzleRootView root)
        {
            // This is the binder HexaRoot added to the root's object. Without it, the null here
            // throws at AddListener.
            var bindUI = root.GetComponent<GameRootBaseBindUIComponent>();
            // Passing true includes inactive objects, so the menu screen is found while it is
            // hidden. [0] throws if there is none.
            var menu = canvas.GetComponentsInChildren<MenuScreenViewBase>(true)[0].ScreenUIContainer;
            Widget<Button>(menu, "BtnEndlessPlay", new Vector2(0, 100), HexaButtonSize).onClick.AddListener(root.BtnEndlessPlay);

            var win = GameHost.Find("PopupWin");
            root.TxtCongratulation = Label(win, "TxtCongratulation", new Vector3(0, 100));
            var playNext = Widget<Button>(win, "BtnPlayNextLevel", new Vector2(150, -200), HexaButtonSize);
            playNext.onClick.AddListener(bindUI.ExecuteGameRoot_PlayNext);
            root.BtnPlayNextLevel = playNext.gameObject;
            root.BtnCategory = Widget<Button>(win, "BtnCategorySelect", new Vector2(-150, -200), HexaButtonSize).gameObject;
            // Besides its position, the category button only gets a SceneChangeButton aimed at the
            // Category screen; no listener is added here.
            root.BtnCategory.AddComponent<SceneChangeButton>().ToScreen = SubScreenState.Category;

            var gameOver = GameHost.Find("PopupGameOver");
            root.TxtGameOverScore = Label(gameOver, "TxtGameOverScore", new Vector3(0, 200));
            root.TxtGameOverBest = Label(gameOver, "TxtGameOverBest", new Vector3(0, 100));
            root.TxtGameOverCoin = Label(gameOver, "TxtGameOverCoin", new Vector3(0, 0));
            root.GameOverNewBest = Child(gameOver, "GameOverNewBest");

            var confirm = GameHost.Find("PopupConfirmPlay");
            // The confirm popup's prompt is fixed text, set once while the scene is built.
            Label(confirm, "TxtConfirm", new Vector3(0, 100)).text = "Continue the saved game?";
            // Yes sits on the right at x 150 and No on the left at x -150. Each calls the matching
            // method on the root view.
            Widget<Button>(confirm, "BtnContinueYes", new Vector2(150, -200), HexaButtonSize).onClick.AddListener(root.BtnContinueYes);
            Widget<Button>(confirm, "BtnContinueNo", new Vector2(-150, -200), HexaButtonSize).onClick.AddListener(root.BtnContinueNo);
        }
    }
}
