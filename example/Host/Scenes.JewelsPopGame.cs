using System.Collections.Generic;
using System.Linq;
using MatchThree;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// The JewelsPop game objects of its scene, on the play screen of the menus (built first when
    /// the scene has not built them): the root and board views on the screen object, so they bind
    /// at start, and what they show in the screen's container, hidden off the play screen: the
    /// board's 100 tiles and 100 jewels, the hint, the pool manager, the bonus and intro objects,
    /// the buttons; ArcadePlayBtn on the menu screen, the buttons on the popups. The root view's
    /// inspector sets a limit of 11 moves: the round is lost when they run out, and a win gives 3
    /// stars in up to 5 moves, 2 in up to 8, else 1.
    /// Screen positions (y up, origin at the centre): the board is 600 x 600 at (0, 0), so cell
    /// (c, r) of an n-by-n level is at (-300 + (c + 0.5) 600 / n, same for r): (-200 + 200 c,
    /// -200 + 200 r) on 3x3, (-225 + 150 c, ...) on 4x4, (-240 + 120 c, ...) on 5x5, (-270 + 60 c,
    /// ...) on the 10x10 arcade board; BtnHint (-300, -750), BtnUndo (300, -750); ArcadePlayBtn
    /// (0, 0); ArcadeConfirmYes (-250, -400) and ArcadeConfirmNo (250, -400) in the ConfirmPlay
    /// popup, BtnNext (-250, -400) in the win popup in arcade mode, BtnPlayPrevious (-250, -250)
    /// and BtnPlayNext (250, -250) in it in level mode, BtnReplay (-250, -400) in the game-over
    /// popup. BoardText shows the board, top row first: '.' empty, 0-5 a jewel's colour,
    /// A-F a selected jewel, a-f a hinted one; StatusText the level or stage, score (and the
    /// stage's target), hints and moves.
    /// </summary>
    public static partial class Scenes
    {
        public static void JewelsPopGame(GameObject canvas)
        {
            if (GameHost.Find("MainMenuRoot") == null) Menus(canvas);
            var playScreen = GameHost.Find("PlayScreen");
            var screen = playScreen.GetComponent<SubScreenView>().ScreenUIContainer;

            var root = Child<JewelsPopRootView>(playScreen, "JewelsPopRoot");
            var bonus = root.gameObject.AddComponent<ArcadeCalBonusComponent>();
            root.gameObject.AddComponent<GameRootBaseBindUIComponent>();
            var board = Child<JewelsPopBoardView>(root.gameObject, "JewelsPopBoard");
            root._Board = board;
            board._Hint = Child<JewelsPopHintView>(board.gameObject, "JewelsPopHint");

            root.BoardUI = Child<CanvasGroup>(screen, "BoardUI");
            var content = Child(root.BoardUI.gameObject, "Content");
            ((RectTransform)content.transform).sizeDelta = new Vector2(640, 640);
            JewelsPopBoardArea(board, content, canvas, bonus);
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

            var hint = Widget<Button>(screen, "BtnHint", new Vector2(-300, -750), new Vector2(200, 100));
            hint.onClick.AddListener(root.ExecuteGameRoot_Hint);
            Widget<Button>(screen, "BtnUndo", new Vector2(300, -750), new Vector2(200, 100)).onClick.AddListener(root.ExecuteJP_Undo);
            root.LevelMode = new List<GameObject> { hint.gameObject };
            root.EndlessMode = new List<GameObject>();
            root._LimitType = LimitType.Move;
            root._nLimit = 11;

            root.ArcadePlayBtn = Widget<Button>(GameHost.Find("MenuScreen").GetComponent<SubScreenView>().ScreenUIContainer, "ArcadePlayBtn", Vector2.zero, new Vector2(300, 100));
            var confirm = GameHost.Find("PopupConfirmPlay");
            root.ArcadeConfirmYes = Widget<Button>(confirm, "ArcadeConfirmYes", new Vector2(-250, -400), new Vector2(200, 100));
            root.ArcadeConfirmNo = Widget<Button>(confirm, "ArcadeConfirmNo", new Vector2(250, -400), new Vector2(200, 100));
            var next = Widget<Button>(GameHost.Find("PopupWin"), "BtnNext", new Vector2(-250, -400), new Vector2(200, 100));
            next.onClick.AddListener(JewelsPopService.Instance.NextEndlessGame);
            root.EndlessMode.Add(next.gameObject);
            var playNext = Widget<Button>(GameHost.Find("PopupWin"), "BtnPlayNext", new Vector2(250, -250), new Vector2(200, 100));
            playNext.onClick.AddListener(root.ExecuteGameRoot_PlayNext);
            var playPrevious = Widget<Button>(GameHost.Find("PopupWin"), "BtnPlayPrevious", new Vector2(-250, -250), new Vector2(200, 100));
            playPrevious.onClick.AddListener(root.ExecuteGameRoot_PlayPrevious);
            root.LevelMode.AddRange(new[] { playNext.gameObject, playPrevious.gameObject });
            Widget<Button>(GameHost.Find("PopupGameOver"), "BtnReplay", new Vector2(-250, -400), new Vector2(200, 100)).onClick.AddListener(root.ExecuteGameRoot_Replay);

            var picture = screen.AddComponent<JewelsPopPicture>();
            picture.Board = board;
            picture.BoardText = Label(screen, "BoardText");
            picture.StatusText = Label(screen, "StatusText");
        }

        /// <summary>
        /// What the board view sizes itself from and shows: the content rect, the board rect with
        /// the tiles under the jewels (both pools bound view first), and the score preview.
        /// </summary>
        static void JewelsPopBoardArea(JewelsPopBoardView board, GameObject content, GameObject canvas, ArcadeCalBonusComponent bonus)
        {
            board.ContentRect = (RectTransform)content.transform;
            board.BoardRect = (RectTransform)Child(content, "BoardRect").transform;
            board.MyCanvas = canvas.GetComponent<Canvas>();
            board.TxtScoreEsimate = Label(content, "TxtScoreEsimate");
            board.TxtScoreEsimate.transform.localPosition = new Vector3(0, 400);
            var tiles = Child(board.BoardRect.gameObject, "Tiles");
            var items = Child(board.BoardRect.gameObject, "Items");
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
            SetField(board, "_TilesParent", tiles.transform);
            SetField(board, "_TilesViewFirst", true);
            SetField(board, "_ItemsParent", items.transform);
            SetField(board, "_ItemsViewFirst", true);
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
            var endless = root.PlayMode == GamePlayMode.Endless;
            StatusText.text = string.Format("{0} {1} Score {2}{3} Hints {4} Moves {5}", endless ? "Stage" : "Level", root.LevelId + 1,
                root.Score, endless ? " Target " + root.TargetScore : "", root.HintCount, root.MoveCount);
        }
    }
}
