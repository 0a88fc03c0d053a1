using System.Collections.Generic;
using System.Linq;
using MatchThree;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// The JewelsPop game objects of its scene: the root view with its bonus and button
    /// components, the board with its pools of 100 jewels and 100 tiles, the hint, the pool
    /// manager, and the buttons on the popups. With the menus built, the root sits on the play
    /// screen and what it shows in the screen's container (hidden off the play screen), and
    /// ArcadePlayBtn on the menu screen; without them, all of it in one JewelsPopGame object.
    /// Screen positions (y up, origin at the centre): the board is 600 x 600 at (0, 0), so cell
    /// (c, r) of an n-by-n level is at (-300 + (c + 0.5) 600 / n, same for r): (-200 + 200 c,
    /// -200 + 200 r) on 3x3, (-225 + 150 c, ...) on 4x4, (-240 + 120 c, ...) on 5x5, (-270 + 60 c,
    /// ...) on the 10x10 arcade board; BtnHint (-300, -750), BtnUndo (300, -750); ArcadePlayBtn
    /// (0, 0); on the popups: ArcadeConfirmYes (-250, -400) and ArcadeConfirmNo (250, -400), the
    /// win popup's BtnNext (-250, -400) in arcade mode, the game-over popup's BtnReplay (-250, -400).
    /// BoardText shows the board, top row first: '.' empty, 0-5 a jewel's colour, A-F a selected
    /// jewel, a-f a hinted one; StatusText the level or stage, score, target, hints and moves.
    /// </summary>
    public static partial class Scenes
    {
        public static void JewelsPopGame(GameObject canvas)
        {
            var playScreen = GameHost.Find("PlayScreen");
            var screen = playScreen != null ? playScreen.GetComponent<SubScreenView>().ScreenUIContainer : Child(canvas, "JewelsPopGame");
            var menuScreen = GameHost.Find("MenuScreen");
            var menu = menuScreen != null ? menuScreen.GetComponent<SubScreenView>().ScreenUIContainer : screen;

            var root = Child<JewelsPopRootView>(playScreen != null ? playScreen : screen, "JewelsPopRoot");
            var bonus = root.gameObject.AddComponent<ArcadeCalBonusComponent>();
            root.gameObject.AddComponent<GameRootBaseBindUIComponent>();

            root.BoardUI = Child<CanvasGroup>(screen, "BoardUI");
            var content = Child(root.BoardUI.gameObject, "Content");
            ((RectTransform)content.transform).sizeDelta = new Vector2(640, 640);
            var board = JewelsPopBoard(content, canvas, bonus);
            root._Board = board;
            Child<AdvancedPoolManager>(content, "AdvancedPoolManager");

            root.IntroAnims = new List<GAui> { Child<GAui>(screen, "IntroStage") };
            root.ClearedSymbol = Child<CanvasGroup>(screen, "ClearedSymbol");
            root.ClearedSymbol.transform.localPosition = new Vector3(0, 400);
            Mark(root.ClearedSymbol.gameObject, "ImgCleared");
            root.ClearedSymbol.gameObject.SetActive(false);

            bonus.FinalizingUI = Child(screen, "FinalizingUI");
            bonus.BonusTextAndLabel = Child(bonus.FinalizingUI, "BonusTextAndLabel").transform;
            bonus.TxtBonus = Label(bonus.BonusTextAndLabel.gameObject, "TxtBonus");
            bonus.TxtItemsLeft = Label(bonus.FinalizingUI, "TxtItemsLeft");
            bonus.FinalizingUI.SetActive(false);

            var hint = ButtonAt(screen, "BtnHint", new Vector2(-300, -750), new Vector2(200, 100));
            hint.onClick.AddListener(root.ExecuteGameRoot_Hint);
            ButtonAt(screen, "BtnUndo", new Vector2(300, -750), new Vector2(200, 100)).onClick.AddListener(root.ExecuteJP_Undo);
            root.ArcadePlayBtn = ButtonAt(menu, "ArcadePlayBtn", Vector2.zero, new Vector2(300, 100));
            root.LevelMode = new List<GameObject> { hint.gameObject };
            root.EndlessMode = new List<GameObject>();

            var container = PopupManager.Instance != null ? PopupManager.Instance.PopupContainer : Popups(canvas);
            var confirm = JewelsPopPopup(container, PopupEnum.ConfirmPlay);
            root.ArcadeConfirmYes = ButtonAt(confirm, "ArcadeConfirmYes", new Vector2(-250, -400), new Vector2(200, 100));
            root.ArcadeConfirmNo = ButtonAt(confirm, "ArcadeConfirmNo", new Vector2(250, -400), new Vector2(200, 100));
            var next = ButtonAt(JewelsPopPopup(container, PopupEnum.Win), "BtnNext", new Vector2(-250, -400), new Vector2(200, 100));
            next.onClick.AddListener(JewelsPopService.Instance.NextEndlessGame);
            root.EndlessMode.Add(next.gameObject);
            ButtonAt(JewelsPopPopup(container, PopupEnum.GameOver), "BtnReplay", new Vector2(-250, -400), new Vector2(200, 100)).onClick.AddListener(root.ExecuteGameRoot_Replay);

            var picture = screen.AddComponent<JewelsPopPicture>();
            picture.Board = board;
            picture.BoardText = Label(screen, "BoardText");
            picture.StatusText = Label(screen, "StatusText");
        }

        /// <summary>
        /// The board view as the scene holds it: the content rect it sizes itself from, the tiles
        /// under the jewels, both pools bound view first, the hint and the score preview.
        /// </summary>
        static JewelsPopBoardView JewelsPopBoard(GameObject content, GameObject canvas, ArcadeCalBonusComponent bonus)
        {
            var board = Child<JewelsPopBoardView>(content, "JewelsPopBoard");
            board.ContentRect = (RectTransform)content.transform;
            board.BoardRect = (RectTransform)board.transform;
            board.MyCanvas = canvas.GetComponent<Canvas>();
            board.TxtScoreEsimate = Label(content, "TxtScoreEsimate");
            board.TxtScoreEsimate.transform.localPosition = new Vector3(0, 400);
            board._Hint = Child<JewelsPopHintView>(board.gameObject, "JewelsPopHint");
            var tiles = Child(board.gameObject, "Tiles");
            var items = Child(board.gameObject, "Items");
            bonus.ItemCanvasGroup = items.AddComponent<CanvasGroup>();

            var sprites = Enumerable.Range(0, 6).Select(i => new Sprite("Jewel" + i)).ToArray();
            var spritesOn = Enumerable.Range(0, 6).Select(i => new Sprite("Jewel" + i + "On")).ToArray();
            for (int i = 0; i < 100; i++)
            {
                var tile = Child<JewelsPopItemTileView>(tiles, "JewelsPopItemTileView");
                tile.Img = tile.gameObject.AddComponent<Image>();
                tile.Hint = Mark(tile.gameObject, "Hint").GetComponent<Image>();

                var item = Child<JewelsPopItemView>(items, "JewelsPopItemView");
                item.Img = item.gameObject.AddComponent<Image>();
                item.Img.raycastTarget = false;
                item.ImgSprites = sprites;
                item.ImgSpritesOn = spritesOn;
            }
            SetField(board, typeof(JewelsPopBoardViewBase), "_TilesParent", tiles.transform);
            SetField(board, typeof(JewelsPopBoardViewBase), "_TilesViewFirst", true);
            SetField(board, typeof(JewelsPopBoardViewBase), "_ItemsParent", items.transform);
            SetField(board, typeof(JewelsPopBoardViewBase), "_ItemsViewFirst", true);
            return board;
        }

        /// <summary>
        /// The popup of that kind in the container; when the menus have not put one there, the
        /// least one: a blank panel at (0, 0) with BtnClose at (0, -400).
        /// </summary>
        static GameObject JewelsPopPopup(Transform container, PopupEnum popupEnum)
        {
            var held = container.GetComponentsInChildren<PopupItem>(true).FirstOrDefault(p => p.Popup == popupEnum);
            if (held != null) return held.gameObject;
            var popup = Child(container.gameObject, "Popup" + popupEnum);
            ((RectTransform)popup.transform).sizeDelta = new Vector2(800, 1000);
            popup.AddComponent<Image>();
            popup.AddComponent<GAui>();
            var item = popup.AddComponent<PopupItem>();
            item.Popup = popupEnum;
            item.Close = ButtonAt(popup, "BtnClose", new Vector2(0, -400), new Vector2(200, 100));
            popup.SetActive(false);
            return popup;
        }
    }

    /// <summary>The board and the round as `show` lines (see Scenes.JewelsPopGame).</summary>
    public class JewelsPopPicture : MonoBehaviour
    {
        public JewelsPopBoardView Board;
        public Text BoardText;
        public Text StatusText;

        void Update()
        {
            var board = Board.JewelsPopBoard;
            if (board == null || !(board.LevelDescriptor is JewelsPopLevel level)) return;
            var rows = Enumerable.Range(0, level.nRows).Select(_ => new string('.', level.nCols).ToCharArray()).ToArray();
            foreach (var item in board.ActiveItems.Where(i => i.Point != null))
            {
                var mark = item.IsSelecting ? 'A' : item.State == ItemState.Hint ? 'a' : '0';
                rows[item.Point.Row][item.Point.Col] = (char)(mark + item.Color);
            }
            BoardText.text = string.Join("\n", rows.Reverse().Select(r => new string(r)));

            var root = JewelsPopService.Instance.JewelsPopRoot;
            StatusText.text = string.Format("{0} {1} Score {2} Target {3} Hints {4} Moves {5}",
                root.PlayMode == GamePlayMode.Endless ? "Stage" : "Level", root.LevelId + 1, root.Score, root.TargetScore, root.HintCount, root.MoveCount);
        }
    }
}
