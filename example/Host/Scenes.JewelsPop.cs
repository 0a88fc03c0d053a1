/*
 * Builds the JewelsPop scene: a kernel with three loaders and five services, whose
 * LevelManagerService gets its standard groups from a JSON array file. Then a canvas gets the
 * menus and the level select. JewelsPopGame comes last, so it reuses those menus.
 */
using System.Collections.Generic;
using MatchThree;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static void JewelsPop()
        {
            var kernel = Kernel(new[] { typeof(LevelManagerSystemLoader), typeof(MainMenuSystemLoader), typeof(JewelsPopSystemLoader) },
                new[] { typeof(LevelManagerService), typeof(MainMenuService), typeof(JewelsPopService), typeof(MyAudioControllerService), typeof(AdsManagerService) });
            kernel.GetComponentsInChildren<LevelManagerService>()[0].StandardCategoryGroups = CategoryGroups<JewelsPopCategory>(JArray.Parse(DataFile("JewelsPopCategories.json")));
            var canvas = ScreenCanvas();
            Menus(canvas);
            LevelSelect(canvas);
            JewelsPopGame(canvas);
        }
    }
}
