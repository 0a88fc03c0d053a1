/*
 * Caps the application frame rate at startup and draws a smoothed frame-time and FPS readout in
 * the top-left corner.
 */
using UnityEngine;

public class FPSDisplay : MonoBehaviour
{
    float _deltaTime = 0.0f;

    public bool SetFrameRate;
    public int TargetFrameRate = 45;
    

    void Awake()
    {
        print("Set target frame rate");

        // The 30 floor applies only when SetFrameRate is set; otherwise TargetFrameRate is applied
        // as is.
        if (SetFrameRate && TargetFrameRate < 30)
        {
            TargetFrameRate = 30;
        }

        Application.targetFrameRate = TargetFrameRate;
    }

    void Update()
    {
        // Moving average with weight 0.1: from 0.020 s, a 0.030 s frame gives 0.021 s.
        _deltaTime += (Time.deltaTime - _deltaTime) * 0.1f;
    }

    void OnGUI()
    {
        int w = Screen.width, h = Screen.height;

        GUIStyle style = new GUIStyle();

        // Integer math: on a 1080-pixel-high screen, the label and font size are both 21.
        Rect rect = new Rect(0, 0, w, h * 2 / 100);
        style.alignment = TextAnchor.UpperLeft;
        style.fontSize = h * 2 / 100;
        style.normal.textColor = new Color(0.0f, 0.0f, 0.5f, 1.0f);
        float msec = _deltaTime * 1000.0f;
        float fps = 1.0f / _deltaTime;
        string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
        GUI.Label(rect, text, style);
    }
}
