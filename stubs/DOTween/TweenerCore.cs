// DOTween replacement: the generic value tweener (DG.Tweening.Core) and its plug-in options (DG.Tweening.Plugins.Options).
using System;
using DG.Tweening.Plugins.Options;

namespace DG.Tweening.Core
{
    /// <summary>Tweens a value of type T1 read by a getter and written by a setter, towards an end value of type T2.</summary>
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        public T1 startValue;
        public T2 endValue;
        public TPlugOptions plugOptions;
        readonly Func<T1> getter;
        readonly Action<T1> setter;
        readonly Func<T1, T2, TPlugOptions, float, T1> lerp;

        internal TweenerCore(UnityEngine.Object target, Func<T1> getter, Action<T1> setter, T2 endValue, float duration,
                             Func<T1, T2, TPlugOptions, float, T1> lerp, TPlugOptions options = default)
        {
            this.target = target; this.getter = getter; this.setter = setter; this.endValue = endValue;
            this.duration = duration; this.lerp = lerp; plugOptions = options;
        }

        internal override void Begin() => startValue = getter();
        internal override void Apply(float easedT) => setter(lerp(startValue, endValue, plugOptions, easedT));
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct VectorOptions { public bool snapping; }
    public struct ColorOptions { }
    public struct QuaternionOptions { public RotateMode rotateMode; }
}
