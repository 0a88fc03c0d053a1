/*
 * Stores this object's Canvas and its RectTransform in static fields once Awake runs.
 */
using UnityEngine;

public class CanvasExtensions : MonoBehaviour {

	    public static Canvas MainCanvas;

    public static RectTransform CanvasRectTransform;

    private void Awake()
    {
        MainCanvas = gameObject.GetComponent<Canvas>();
        CanvasRectTransform = MainCanvas.transform as RectTransform;
    }
}
