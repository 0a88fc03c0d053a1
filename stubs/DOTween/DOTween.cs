// Replacement for DOTween, written from this game's calls: DOTween.To and the tweens kept per target for DOKill.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

namespace DG.Tweening
{
    public static class DOTween
    {
        private static readonly ConditionalWeakTable<object, List<Tween>> ByTarget = new ConditionalWeakTable<object, List<Tween>>();

        public static TweenerCore<int, int, NoOptions> To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return new TweenerCore<int, int, NoOptions>(null, () => getter(), x => setter(x), endValue, duration,
                (a, b, t) => (int)System.Math.Round(a + (b - a) * (double)t));
        }

        internal static void Track(Tween tween)
        {
            if (tween.Target == null) return;
            ByTarget.GetOrCreateValue(tween.Target).Add(tween);
        }

        internal static void Untrack(Tween tween)
        {
            if (tween.Target == null) return;
            if (ByTarget.TryGetValue(tween.Target, out var tweens)) tweens.Remove(tween);
        }

        /// <summary>
        /// Stops the target's tweens without completing them and returns nothing, while DOTween's
        /// Kill also takes a complete flag and returns how many tweens it killed.
        /// </summary>
        internal static void Kill(object target)
        {
            if (!ByTarget.TryGetValue(target, out var tweens)) return;
            foreach (var tween in tweens.ToArray())
            {
                tween.Stop();
            }
        }
    }
}
