using System.Collections.Generic;
using System.Linq;
using System.Text;
using MatchThree;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// The BlockPuzzle game objects of its scene: the root view with its texts and buttons, the
    /// board, the tray, the piece shapes and the pool. Screen positions (y up, origin at the centre):
    /// the board centred at (0, 100), 800 x 800, so cell (c, r) is centred at (-360 + 80 c, -260 + 80 r);
    /// tray slot k at (-300 + 300 k, -550), its piece at 0.6 scale (48 px cells) centred on it;
    /// ArcadePlayBtn (0, 0) on the menu screen; HintBtn (0, -800); ArcadeConfirmYes (-200, -200) and
    /// ArcadeConfirmNo (200, -200) in the ConfirmPlay popup; ClearBtn (0, -200) on the menu screen.
    /// A drag starts on one of a piece's cells; the piece's bottom-left cell then lands on the cell
    /// nearest to where it was plus 0.95 of the pointer's move plus half a cell up (BlockPuzzleBoardView
    /// lifts the piece and catches up with the pointer over the ten frames of a drag).
    /// </summary>
    public static partial class Scenes
    {
        public static void BlockPuzzleGame(GameObject canvas)
        {
            var data = JObject.Parse(DataFile("BlockPuzzle.json"));
            var levels = GameHost.Find("Services").GetComponent<LevelManagerService>();
            levels.EndlessCategoryGroups.AddRange(CategoryGroups<BlockPuzzleCategory>(data["EndlessCategoryGroups"]));

            var sprites = Enumerable.Range(0, 8).Select(i => new Sprite("Block" + i)).ToArray();
            BlockPuzzleTile(PrefabRoot(), "BlockPuzzleTileView", sprites, PointAlign.Center);

            var game = Child(canvas, "BlockPuzzle");
            game.SetActive(false);
            game.AddComponent<StandardBlockPuzzleItems>().Items = data["Items"].ToObject<List<BlockPuzzleItem>>();
            Child<AdvancedPoolManager>(game, "AdvancedPoolManager");

            var view = Child<BlockPuzzleRootView>(game, "BlockPuzzleRoot");
            var root = view.gameObject;
            var ui = root.AddComponent<GameUIComponents>();
            var commands = root.AddComponent<GameRootBaseBindUIComponent>();
            view.LevelMode = new List<GameObject>();
            view.EndlessMode = new List<GameObject>();
            view.TxtTotalScore = Label(root, "TxtTotalScore");
            view.TxtPlayBest = Label(root, "TxtPlayBest");
            view.TxtScoreProgress = Label(root, "TxtScoreProgress");
            view.ImgScoreProgressFill = Mark(root, "ImgScoreProgressFill").GetComponent<Image>();
            ui.PlayTxtLevel = Label(root, "PlayTxtLevel");
            ui.PlayTxtCategoryName = Label(root, "PlayTxtCategoryName");
            ui.PlayTxtTime = Label(root, "PlayTxtTime");
            ui.PlayImgTimeProgressFill = Mark(root, "PlayImgTimeProgressFill").GetComponent<Image>();
            view.UIComponents = ui;
            view.AnimLevelUp = Child<GAui>(root, "AnimLevelUp");
            view.AnimIntroLevel = Child<GAui>(root, "AnimIntroLevel");
            view.TxtIntroLevel = Label(view.AnimIntroLevel.gameObject, "TxtIntroLevel");
            view.AnimNewHighScore = Child<GAui>(root, "AnimNewHighScore");
            Widget<Button>(root, "HintBtn", new Vector2(0, -800), new Vector2(200, 100)).onClick.AddListener(commands.ExecuteGameRoot_Hint);

            var menu = GameHost.Find("MenuScreen").GetComponent<SubScreenView>().ScreenUIContainer;
            view.ArcadePlayBtn = Widget<Button>(menu, "ArcadePlayBtn", Vector2.zero, new Vector2(300, 100));
            view.ClearBtn = Widget<Button>(menu, "ClearBtn", new Vector2(0, -200), new Vector2(200, 100));
            view.TxtStatsBestScore = Label(menu, "TxtStatsBestScore");
            var confirm = GameHost.Find("PopupConfirmPlay");
            view.ArcadeConfirmYes = Widget<Button>(confirm, "ArcadeConfirmYes", new Vector2(-200, -200), new Vector2(200, 100));
            view.ArcadeConfirmNo = Widget<Button>(confirm, "ArcadeConfirmNo", new Vector2(200, -200), new Vector2(200, 100));
            var gameOver = GameHost.Find("PopupGameOver");
            view.TxtGameOverScore = Label(gameOver, "TxtGameOverScore");
            view.TxtGameOverBest = Label(gameOver, "TxtGameOverBest");

            var board = BlockPuzzleBoard(root, canvas, sprites);
            view._Board = board;
            var tray = Child(root, "Tray");
            tray.transform.localPosition = new Vector3(0, -550);
            var slots = Enumerable.Range(0, 3).Select(k => Child(tray, "Slot" + k).transform).ToList();
            for (int k = 0; k < 3; k++)
            {
                slots[k].localPosition = new Vector3(-300 + 300 * k, 0);
                var item = BlockPuzzlePiece(tray, "Item" + k, sprites);
                item._SpawnSlot = k;
                item.SlotTransforms = slots;
            }
            SetField(board, "_ItemsParent", tray.transform);
            SetField(board, "_ItemsViewFirst", true);

            var picture = root.AddComponent<BlockPuzzlePicture>();
            picture.Board = board;
            picture.Tray = tray.GetComponentsInChildren<BlockPuzzleItemView>(true).ToList();
            picture.BoardText = Label(root, "BoardText");
            picture.TrayText = Label(root, "TrayText");
            game.SetActive(true);
        }

        /// <summary>The board view and what it looks up: its size, the canvas, the background and its blank tile, the drag parent, the shadow and the hint.</summary>
        static BlockPuzzleBoardView BlockPuzzleBoard(GameObject root, GameObject canvas, Sprite[] sprites)
        {
            var board = Child<BlockPuzzleBoardView>(root, "BlockPuzzleBoard");
            board.transform.localPosition = new Vector3(0, 100);
            board.BoardSizeRect = (RectTransform)board.transform;
            board.BoardSizeRect.sizeDelta = new Vector2(800, 800);
            board.MyCanvas = canvas.GetComponent<Canvas>();
            board.TilesBoardBg = Child<MaskTilesBoard>(board.gameObject, "BoardBg");
            board.TilesBoardBg.TilePrefab = Mark(PrefabRoot(), "BoardBgTile");
            board.DragParent = Child(board.gameObject, "DragParent").transform;
            var shadow = BlockPuzzlePiece(board.gameObject, "DragItemShadow", sprites);
            shadow.gameObject.AddComponent<CanvasGroup>().blocksRaycasts = false;
            shadow.isShadow = true;
            board._DragItemShadow = shadow;
            var hint = Child<BlockPuzzleHintView>(board.gameObject, "Hint");
            var hintItem = BlockPuzzlePiece(hint.gameObject, "HintItem", sprites);
            hintItem.gameObject.AddComponent<CanvasGroup>();
            hint._Item = hintItem;
            board._Hint = hint;
            return board;
        }

        /// <summary>A piece view holding nine cell views (the most cells a shape has), bottom-left aligned.</summary>
        static BlockPuzzleItemView BlockPuzzlePiece(GameObject parent, string name, Sprite[] sprites)
        {
            var item = Child<BlockPuzzleItemView>(parent, name);
            item._Descriptor = new BlockPuzzleItem { Points = new bool[0] };
            item.SlotTransforms = new List<Transform>();
            for (int i = 0; i < 9; i++) BlockPuzzleTile(item.gameObject, "Cell" + i, sprites, PointAlign.BottomLeft);
            SetField(item, "_TilesParent", item.transform);
            SetField(item, "_TilesViewFirst", true);
            return item;
        }

        static BlockPuzzleTileView BlockPuzzleTile(GameObject parent, string name, Sprite[] sprites, PointAlign align)
        {
            var image = Child<Image>(parent, name);
            var tile = image.gameObject.AddComponent<BlockPuzzleTileView>();
            tile.Img = image;
            tile.Sprites = sprites;
            tile._PointAlign = align;
            return tile;
        }
    }

    /// <summary>
    /// The board and the tray as `show` lines: the board one row per line, top row first ('.' empty,
    /// else the cell's colour); each tray piece's shape from the top, rows split by '/', after the
    /// screen position of its bottom-left cell.
    /// </summary>
    public class BlockPuzzlePicture : MonoBehaviour
    {
        public BlockPuzzleBoardView Board;
        public List<BlockPuzzleItemView> Tray;
        public Text BoardText;
        public Text TrayText;

        void Update()
        {
            var board = Board.BlockPuzzleBoard;
            if (board == null || !(board.LevelDescriptor is BlockPuzzleLevel level)) return;
            var rows = Enumerable.Range(0, level.nRows).Select(_ => new string('.', level.nCols).ToCharArray()).ToArray();
            foreach (var tile in board.Tiles.Where(t => t.Active)) rows[tile.Descriptor.Point.Row][tile.Descriptor.Point.Col] = (char)('0' + tile.Descriptor.Value);
            BoardText.text = string.Join("\n", rows.Reverse().Select(r => new string(r)));

            var tray = new StringBuilder();
            foreach (var item in Tray.Where(i => i.gameObject.activeInHierarchy))
            {
                var map = item.BlockPuzzleItem.Descriptor.Map;
                var shape = Enumerable.Range(0, map.GetLength(1)).Reverse()
                    .Select(j => new string(Enumerable.Range(0, map.GetLength(0)).Select(i => map[i, j] ? '#' : '.').ToArray()));
                tray.AppendFormat("{0} ({1:0}, {2:0}) {3}\n", item.name, item.transform.position.x, item.transform.position.y, string.Join("/", shape));
            }
            TrayText.text = tray.ToString().TrimEnd();
        }
    }
}
