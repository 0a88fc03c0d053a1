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
            kernel.GetComponentsInChildren<LevelManagerService>()[0].StandardCategoryGroups = JewelsPopCategories();
            var canvas = ScreenCanvas();
            LevelSelect(canvas);
            JewelsPopGame(canvas);
        }

        /// <summary>The categories and levels the JewelsPop scene holds in LevelManagerService's inspector list.</summary>
        static List<CategoryGroup> JewelsPopCategories()
        {
            var groups = new List<CategoryGroup>();
            foreach (var group in JArray.Parse(DataFile("JewelsPopCategories.json")))
            {
                var categoryGroup = new CategoryGroup();
                foreach (var category in group["Categories"]) categoryGroup.Categories.Add(category.ToObject<JewelsPopCategory>());
                groups.Add(categoryGroup);
            }
            return groups;
        }

        /// <summary>The screen canvas at the origin: screen space is world space.</summary>
        static GameObject ScreenCanvas()
        {
            var canvas = new GameObject("Canvas");
            canvas.AddComponent<Canvas>();
            return canvas;
        }
    }
}
