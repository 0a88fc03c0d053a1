// Replacement for DOTween, written from this game's calls: tweens advanced by the engine loop's tween phase.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum LoopType
    {
        Yoyo
    }

    public enum Ease
    {
        Linear,
        OutQuad
    }

    public enum RotateMode
    {
        FastBeyond360
    }

    public abstract class Tween
    {
        internal readonly object Target;
        internal readonly float Duration;
        internal float Delay;
        internal int Loops = 1;
        internal Ease Ease = Ease.OutQuad;
        internal TweenCallback OnCompleteCallback;

        private const float Epsilon = 0.0001f;
        private float _elapsed;
        private bool _started;
        private bool _killed;
        private readonly IDisposable _frame;

        internal Tween(object target, float duration)
        {
            Target = target;
            Duration = duration;
            DOTween.Track(this);
            _frame = EngineLoop.OnFrame(Advance, FramePhase.Tweens);
        }

        protected abstract void Startup();

        protected abstract void Apply(float factor);

        private void Advance()
        {
            if (_killed) return;
            if (Target is UnityEngine.Object obj && obj == null)
            {
                Stop();
                return;
            }
            _elapsed += Time.deltaTime;
            if (_elapsed < Delay) return;
            if (!_started)
            {
                _started = true;
                Startup();
            }
            float position = _elapsed - Delay;
            if (Loops > 0 && position >= Duration * Loops - Epsilon)
            {
                Complete();
                return;
            }
            if (Duration <= 0f)
            {
                Apply(1f);
                return;
            }
            int cycle = (int)(position / Duration);
            float t = position / Duration - cycle;
            Apply(Eased(cycle % 2 == 1 ? 1f - t : t));
        }

        private void Complete()
        {
            Apply(Loops % 2 == 0 ? 0f : 1f);
            Stop();
            if (OnCompleteCallback != null) OnCompleteCallback();
        }

        internal void Stop()
        {
            _killed = true;
            _frame.Dispose();
            DOTween.Untrack(this);
        }

        private float Eased(float t)
        {
            if (Ease == Ease.OutQuad) return t * (2f - t);
            return t;
        }
    }

    public abstract class Tweener : Tween
    {
        internal Tweener(object target, float duration) : base(target, duration)
        {
        }
    }
}
