using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// The layout tools on a canvas, each run once as the editor runs it: HexaBoardTest (4x3 hex
    /// grid in 450x350 at (-300, 300)), MyTests (the same at (300, 300)), then PointTest (cell 1/1
    /// at (0, -300), on the board the last tool left in Point).
    /// </summary>
    public static partial class Scenes
    {
        static void LayoutTools()
        {
            var canvas = ScreenCanvas();
            var hexagon = new Sprite("Hexagon");

            var hexaBoard = Child<HexaBoardTest>(canvas, "HexaBoardTest");
            Place(hexaBoard, new Vector2(-300, 300), new Vector2(450, 350));
            hexaBoard.HexagonSprite = hexagon;
            hexaBoard.Images = new List<Image>();
            hexaBoard.Cols = 4;
            hexaBoard.Rows = 3;

            var myTests = Child<MyTests>(canvas, "MyTests");
            Place(myTests, new Vector2(300, 300), new Vector2(450, 350));
            myTests.HexagonSprite = hexagon;
            myTests.Images = new List<Image>();
            myTests.Cols = 4;
            myTests.Rows = 3;

            var pointTest = Child<PointTest>(canvas, "PointTest");
            Place(pointTest, new Vector2(0, -300), new Vector2(450, 350));
            pointTest.BoardSize = new Vector2(450, 350);
            pointTest.Point = new Point(1, 1);
            pointTest.Img = Child<Image>(pointTest.gameObject, "Img");
            pointTest.Img.sprite = hexagon;

            hexaBoard.Setup();
            myTests.Test();
            pointTest.Init();
        }

        static void Place(Component component, Vector2 position, Vector2 size)
        {
            component.transform.localPosition = position;
            ((RectTransform)component.transform).sizeDelta = size;
        }
    }
}
