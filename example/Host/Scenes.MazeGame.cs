using System.Collections.Generic;
using MatchThree;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// The Maze scene: the kernel, the level select, and the game root with its board. The game has
    /// no views of its own beyond these, so its buttons call MazeGameService as a scene's OnClick
    /// lists would, and BtnWin publishes the win the missing board rules would. Buttons at x 800:
    /// BtnNewGame (y 300), BtnContinue (150), BtnSave (0), BtnNextLevel (-150), BtnWin (-300).
    /// The root view's inspector sets a limit of 60 seconds: a win gives 3 stars in up to 30
    /// seconds, 2 in up to 45, else 1, and endless play is over when they run out.
    /// </summary>
    public static partial class Scenes
    {
        static void MazeGame()
        {
            var kernel = Kernel(new[] { typeof(LevelManagerSystemLoader), typeof(MainMenuSystemLoader), typeof(MazeGameSystemLoaderBase) },
                new[] { typeof(LevelManagerService), typeof(MainMenuService), typeof(MazeGameService), typeof(MyAudioControllerService), typeof(AdsManagerService) });
            kernel.GetComponentsInChildren<LevelManagerService>()[0].StandardCategoryGroups = CategoryGroups<MazeGameCategory>(JArray.Parse(DataFile("MazeGameCategories.json")));
            var canvas = ScreenCanvas();
            LevelSelect(canvas);
            MazeGameRoot(canvas);
        }

        /// <summary>The game root view bound to "MazeGameRoot", its board view in its Board field.</summary>
        static void MazeGameRoot(GameObject canvas)
        {
            var rootObject = Child(canvas, "MazeGameRoot");
            var root = rootObject.AddComponent<GameRootViewBase>();
            root.Identifier = "MazeGameRoot";
            root.LevelMode = new List<GameObject>();
            root.EndlessMode = new List<GameObject>();
            root._LimitType = LimitType.Time;
            root._nLimit = 60;
            root._Board = Child<MazeGameBoardView>(rootObject, "MazeGameBoard");

            var size = new Vector2(250, 100);
            Widget<Button>(rootObject, "BtnNewGame", new Vector2(800, 300), size).onClick.AddListener(() => MazeGameService.Instance.ContinueGameSave(true));
            Widget<Button>(rootObject, "BtnContinue", new Vector2(800, 150), size).onClick.AddListener(() => MazeGameService.Instance.ContinueGameSave(false));
            Widget<Button>(rootObject, "BtnSave", new Vector2(800, 0), size).onClick.AddListener(() => MazeGameService.Instance.SaveGame(true));
            Widget<Button>(rootObject, "BtnNextLevel", new Vector2(800, -150), size).onClick.AddListener(() => MazeGameService.Instance.NextEndlessGame());

            var win = Widget<Button>(rootObject, "BtnWin", new Vector2(800, -300), size).gameObject;
            PublishOn(win, "GameEndEvent", new List<BooleanPropertyDescriptor> { new BooleanPropertyDescriptor { Key = "Win", Value = true } });
        }
    }
}
