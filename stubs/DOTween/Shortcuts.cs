// DOTween replacement: the shortcut extensions the game calls on Transform and UI Graphic (DOMove, DOScale, DOJump...).
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static Vector3 Lerp(Vector3 a, Vector3 b, float t) =>
            new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);

        static Vector3 Snap(Vector3 v, bool snapping) =>
            snapping ? new Vector3(MathF.Round(v.x), MathF.Round(v.y), MathF.Round(v.z)) : v;

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
            DOTween.Add(new ValueTweener<Vector3, Vector3>(target, () => target.position, v => target.position = v,
                endValue, duration, (s, e, t) => Snap(Lerp(s, e, t), snapping)));

        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false) =>
            DOTween.Add(new ValueTweener<Vector3, float>(target, () => target.position,
                v => { var p = target.position; target.position = new Vector3(v.x, p.y, p.z); },
                endValue, duration,
                (s, e, t) => { float x = s.x + (e - s.x) * t; return new Vector3(snapping ? MathF.Round(x) : x, s.y, s.z); }));

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            DOTween.Add(new ValueTweener<Vector3, Vector3>(target, () => target.localScale, v => target.localScale = v,
                endValue, duration, (s, e, t) => Lerp(s, e, t)));

        /// <summary>
        /// Only LocalAxisAdd is handled apart here. Every other RotateMode, FastBeyond360 and
        /// WorldAxisAdd included, lerps the shortest way to the end rotation, whereas DOTween can
        /// turn past 360 degrees or add around world axes.
        /// </summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            DOTween.Add(new ValueTweener<Quaternion, Vector3>(target, () => target.rotation, q => target.rotation = q,
                endValue, duration,
                (s, e, t) => mode == RotateMode.LocalAxisAdd
                    ? s * Quaternion.Euler(e.x * t, e.y * t, e.z * t)   // turn by a part of the angles around the object's own axes
                    : Quaternion.Lerp(s, Quaternion.Euler(e.x, e.y, e.z), t)));

        public static Tweener DOColor(this Graphic target, Color endValue, float duration) =>
            DOTween.Add(new ValueTweener<Color, Color>(target, () => target.color, c => target.color = c,
                endValue, duration,
                (s, e, t) => new Color(s.r + (e.r - s.r) * t, s.g + (e.g - s.g) * t, s.b + (e.b - s.b) * t, s.a + (e.a - s.a) * t)));

        /// <summary>Scale swings around its size by punch, dying out, back to the size at the end.</summary>
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f) =>
            DOTween.Add(new PunchTweener(target, punch, duration, vibrato, elasticity));

        /// <summary>Position jumps around by up to strength, less and less, back to the start at the end.</summary>
        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90f, bool snapping = false) =>
            DOTween.Add(new ShakeTweener(target, duration, strength, vibrato, snapping));

        /// <summary>Moves to endValue along numJumps arcs of height jumpPower.</summary>
        public static Sequence DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            var s = DOTween.Sequence();
            s.AppendTween(new JumpTweener(target, endValue, jumpPower, Math.Max(numJumps, 1), duration, snapping));
            return s;
        }

        /// <summary>Tweens a value of type T read by a getter and written by a setter, towards an end value of type TEnd.</summary>
        sealed class ValueTweener<T, TEnd> : Tweener
        {
            readonly Func<T> getter; readonly Action<T> setter; readonly TEnd end; readonly Func<T, TEnd, float, T> lerp; T start;
            public ValueTweener(UnityEngine.Object target, Func<T> getter, Action<T> setter, TEnd end, float duration, Func<T, TEnd, float, T> lerp)
            { this.target = target; this.getter = getter; this.setter = setter; this.end = end; this.duration = duration; this.lerp = lerp; }
            internal override void Begin() => start = getter();
            internal override void Apply(float t) => setter(lerp(start, end, t));
        }

        sealed class PunchTweener : Tweener
        {
            readonly Transform tr; readonly Vector3 punch; readonly int vibrato; readonly float elasticity; Vector3 start;
            public PunchTweener(Transform tr, Vector3 punch, float duration, int vibrato, float elasticity)
            { target = this.tr = tr; this.punch = punch; this.duration = duration; this.vibrato = Math.Max(vibrato, 1); this.elasticity = elasticity; }
            internal override void Begin() => start = tr.localScale;
            internal override void Apply(float t)
            {
                float w = MathF.Sin(t * MathF.PI * (vibrato + 1)) * (1f - t);
                if (w < 0f) w *= elasticity;
                tr.localScale = new Vector3(start.x + punch.x * w, start.y + punch.y * w, start.z + punch.z * w);
            }
        }

        sealed class ShakeTweener : Tweener
        {
            static readonly System.Random seeds = new System.Random();
            readonly Transform tr; readonly Vector3[] offsets; readonly bool snapping; Vector3 start;
            public ShakeTweener(Transform tr, float duration, Vector3 strength, int vibrato, bool snapping)
            {
                target = this.tr = tr; this.duration = duration; this.snapping = snapping;
                var rnd = new System.Random(seeds.Next());
                offsets = new Vector3[Math.Max(1, (int)MathF.Round(vibrato * duration))];
                // Each offset is drawn anywhere in the box of plus or minus strength, and the
                // randomness given to DOShakePosition is never used; in DOTween, randomness limits
                // how far each shake direction may turn.
                for (int i = 0; i < offsets.Length; i++)
                    offsets[i] = new Vector3(strength.x * (float)(rnd.NextDouble() * 2 - 1), strength.y * (float)(rnd.NextDouble() * 2 - 1), strength.z * (float)(rnd.NextDouble() * 2 - 1));
            }
            internal override void Begin() => start = tr.position;
            internal override void Apply(float t)
            {
                // The position jumps from one offset to the next, scaled down by 1 - t, whereas
                // DOTween moves smoothly through its shake points.
                var o = offsets[Math.Min((int)(t * offsets.Length), offsets.Length - 1)];
                float k = 1f - t;
                tr.position = Snap(new Vector3(start.x + o.x * k, start.y + o.y * k, start.z + o.z * k), snapping);
            }
        }

        sealed class JumpTweener : Tweener
        {
            readonly Transform tr; readonly Vector3 end; readonly float power; readonly int jumps; readonly bool snapping; Vector3 start;
            public JumpTweener(Transform tr, Vector3 end, float power, int jumps, float duration, bool snapping)
            { target = this.tr = tr; this.end = end; this.power = power; this.jumps = jumps; this.duration = duration; this.snapping = snapping; }
            internal override void Begin() => start = tr.position;
            internal override void RenderCycle(float timeInCycle, bool restarted)
            {
                if (TargetGone) return;
                float lin = duration > 0f ? timeInCycle / duration : 1f;
                var p = Lerp(start, end, Evaluate(ease, lin));
                p.y += power * MathF.Abs(MathF.Sin(lin * MathF.PI * jumps));   // arcs on linear time
                tr.position = Snap(p, snapping);
            }
            internal override void Apply(float easedT) { }
        }
    }
}
