// Stand-in for GAui (the UI animator): MoveIn and MoveOut animate nothing and finish after Duration seconds on the frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GAui : MonoBehaviour
{
    private const float Duration = 0.5f;

    private IDisposable _move;

    public void MoveIn()
    {
        Move();
    }

    public void MoveOut()
    {
        Move();
    }

    public void Reset()
    {
        Stop();
    }

    public bool IsAnimating()
    {
        return _move != null;
    }

    private void Move()
    {
        Stop();
        float left = Duration;
        _move = EngineLoop.OnFrame(() =>
        {
            left -= Time.deltaTime;
            if (left <= 0.0001f) Stop();
        }, FramePhase.Tweens);
    }

    private void Stop()
    {
        if (_move == null) return;
        _move.Dispose();
        _move = null;
    }
}

public static class GAuiExtensions
{
    public static bool IsAnimating(this IEnumerable<GAui> controllers)
    {
        foreach (var controller in controllers)
        {
            if (controller.IsAnimating()) return true;
        }
        return false;
    }
}
