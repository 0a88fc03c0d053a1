using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// The layout tools on a canvas, each run once as the editor runs it: HexaBoardTest (4x3 hex
    /// grid in 450x350 at (-300, 300)), MyTests (the same at (300, 300)), then PointTest (cell 1/1
    /// at (0, -300), on the board the last tool left in Point); EditorFunctionExecute, whose event
    /// plays the MyParticle beside it, on the first frame, once MyParticle has found its particle
    /// system.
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

            var particle = Child<ParticleSystem>(canvas, "EditorFunctionExecute");
            var play = particle.gameObject.AddComponent<MyParticle>();
            var execute = particle.gameObject.AddComponent<EditorFunctionExecute>();
            execute.MyEvent = new UnityEvent();
            execute.MyEvent.AddListener(play.Play);

            hexaBoard.Setup();
            myTests.Test();
            pointTest.Init();
            Observable.EveryUpdate().Take(1).Subscribe(_ => execute.Execute());
        }

        static void Place(Component component, Vector2 position, Vector2 size)
        {
            component.transform.localPosition = position;
            ((RectTransform)component.transform).sizeDelta = size;
        }
    }
}
