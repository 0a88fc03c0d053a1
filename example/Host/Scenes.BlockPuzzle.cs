/*
 * Builds the BlockPuzzle scene: a kernel with three loaders and five services, a screen canvas,
 * the menus, and the game. Menus comes first because BlockPuzzleGame finds the menu screen and the
 * popups by name.
 */
using MatchThree;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static void BlockPuzzle()
        {
            Kernel(new[] { typeof(LevelManagerSystemLoader), typeof(MainMenuSystemLoader), typeof(BlockPuzzleSystemLoader) },
                new[] { typeof(LevelManagerService), typeof(MainMenuService), typeof(BlockPuzzleService), typeof(MyAudioControllerService), typeof(AdsManagerService) });
            var canvas = ScreenCanvas();
            Menus(canvas);
            BlockPuzzleGame(canvas);
        }
    }
}
