// Replacement for DOTween, written from this game's calls: the typed tweener and the getter/setter delegates.
using System;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        private readonly Func<T2> _getter;
        private readonly Action<T2> _setter;
        private readonly T2 _endValue;
        private readonly Func<T2, T2, float, T2> _lerp;
        private T2 _startValue;

        internal TweenerCore(object target, Func<T2> getter, Action<T2> setter, T2 endValue, float duration, Func<T2, T2, float, T2> lerp)
            : base(target, duration)
        {
            _getter = getter;
            _setter = setter;
            _endValue = endValue;
            _lerp = lerp;
        }

        protected override void Startup()
        {
            _startValue = _getter();
        }

        protected override void Apply(float factor)
        {
            _setter(_lerp(_startValue, _endValue, factor));
        }
    }
}
