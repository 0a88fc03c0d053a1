// Replacement for DOTween, written from this game's calls: the Transform shortcuts and DOKill.
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new TweenerCore<Vector3, Vector3, VectorOptions>(target, () => target.localScale, x => target.localScale = x,
                endValue, duration, Lerp);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return new TweenerCore<Vector3, Vector3, VectorOptions>(target, () => target.localPosition,
                x => target.localPosition = snapping ? new Vector3(MathF.Round(x.x), MathF.Round(x.y), MathF.Round(x.z)) : x,
                endValue, duration, Lerp);
        }

        /// <summary>
        /// The mode argument is ignored, and local Euler angles are lerped component by component,
        /// while DOTween's DORotate turns the world rotation and follows the rotate mode.
        /// </summary>
        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
        {
            return new TweenerCore<Quaternion, Vector3, QuaternionOptions>(target, () => target.localEulerAngles, x => target.localEulerAngles = x,
                endValue, duration, Lerp);
        }

        /// <summary>
        /// The complete flag is ignored, so tweens stop where they are and their OnComplete
        /// callbacks never run, while DOTween with complete set to true first sends each tween to
        /// its end and fires its callbacks.
        /// </summary>
        public static void DOKill(this Component target, bool complete = false)
        {
            DOTween.Kill(target);
        }

        private static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return a + (b - a) * t;
        }
    }

    public static class ShortcutExtensions46
    {
        public static TweenerCore<float, float, FloatOptions> DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return new TweenerCore<float, float, FloatOptions>(target, () => target.alpha, x => target.alpha = x,
                endValue, duration, (a, b, t) => a + (b - a) * t);
        }

        public static TweenerCore<Color, Color, ColorOptions> DOFade(this UnityEngine.UI.Text target, float endValue, float duration)
        {
            return new TweenerCore<Color, Color, ColorOptions>(target, () => target.color, x => target.color = WithAlpha(target.color, x.a),
                WithAlpha(target.color, endValue), duration, LerpAlpha);
        }

        public static TweenerCore<Color, Color, ColorOptions> DOFade(this UnityEngine.UI.Image target, float endValue, float duration)
        {
            return new TweenerCore<Color, Color, ColorOptions>(target, () => target.color, x => target.color = WithAlpha(target.color, x.a),
                WithAlpha(target.color, endValue), duration, LerpAlpha);
        }

        private static Color LerpAlpha(Color a, Color b, float t)
        {
            return WithAlpha(a, a.a + (b.a - a.a) * t);
        }

        private static Color WithAlpha(Color color, float alpha)
        {
            color.a = alpha;
            return color;
        }
    }
}
