// DOTween replacement: Tween/Tweener base classes, Ease curves, the DOTween entry class and the per-frame tween runner;
// placeholders for the namespaces DG.Tweening.Core and DG.Tweening.Plugins.Options.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear, OutQuad, InOutBounce }

    public enum RotateMode { Fast, LocalAxisAdd }

    /// <summary>Anything that runs on the tween timeline: a Tweener (one value) or a Sequence (several tweens).</summary>
    public abstract class Tween
    {
        internal UnityEngine.Object target;   // a destroyed target stops the tween
        internal float duration;              // length of one loop
        internal int loops = 1;               // -1 = forever
        internal Ease ease;
        internal bool isPlaying = true, killed, started, nested;
        internal float elapsed;               // total running time (top-level tweens)
        float lastTime = float.NaN;
        int lastCycle;

        internal float FullDuration => duration <= 0f ? 0f : loops < 0 ? float.PositiveInfinity : duration * Math.Max(loops, 1);

        internal virtual bool TargetGone => !(target is null) && target == null;

        /// <summary>Captures the start values (first time the tween is reached).</summary>
        internal abstract void Begin();
        /// <summary>Shows the state at a time inside one loop; restarted tells that a new loop began.</summary>
        internal abstract void RenderCycle(float timeInCycle, bool restarted);

        /// <summary>Moves the tween to a time on its own timeline (loops included).</summary>
        internal void Goto(float time)
        {
            if (time == lastTime) return;
            lastTime = time;
            if (!started) { started = true; Begin(); }
            int cycle = 0; float inCycle = duration;
            if (duration > 0f)
            {
                cycle = (int)Math.Floor(time / duration);
                inCycle = time - cycle * duration;
                if (loops >= 0 && cycle >= Math.Max(loops, 1)) { cycle = Math.Max(loops, 1) - 1; inCycle = duration; }
            }
            bool restarted = cycle != lastCycle;
            lastCycle = cycle;
            RenderCycle(inCycle, restarted);
        }

        internal void Rewind() { if (started) { lastTime = float.NaN; lastCycle = 0; RenderCycle(0f, true); } }

        internal static float Evaluate(Ease ease, float t)
        {
            if (t <= 0f) return 0f;
            if (t >= 1f) return 1f;
            switch (ease)
            {
                case Ease.OutQuad: return t * (2f - t);
                case Ease.InOutBounce: return t < 0.5f ? (1f - OutBounce(1f - 2f * t)) / 2f : (1f + OutBounce(2f * t - 1f)) / 2f;
                default: return t;
            }
        }

        static float OutBounce(float t)
        {
            // four falling arcs of decreasing height
            const float k = 7.5625f, w = 2.75f;
            if (t < 1f / w) return k * t * t;
            if (t < 2f / w) { t -= 1.5f / w; return k * t * t + 0.75f; }
            if (t < 2.5f / w) { t -= 2.25f / w; return k * t * t + 0.9375f; }
            t -= 2.625f / w; return k * t * t + 0.984375f;
        }
    }

    /// <summary>A tween of one value from its start (taken when it begins) to an end.</summary>
    public abstract class Tweener : Tween
    {
        protected Tweener() { ease = Ease.OutQuad; }

        internal abstract void Apply(float easedT);

        internal override void RenderCycle(float timeInCycle, bool restarted)
        {
            if (TargetGone) return;
            float t = duration > 0f ? timeInCycle / duration : 1f;
            Apply(Evaluate(ease, t));
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> running = new List<Tween>();

        public static void Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, bool? logBehaviour = null) { }

        public static Sequence Sequence() => Add(new Sequence());

        internal static T Add<T>(T tween) where T : Tween { running.Add(tween); return tween; }
        internal static void Remove(Tween tween) => running.Remove(tween);

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Hook()
        {
            Host.PostUpdate += Update;
            Host.Resetting += () => running.Clear();
        }

        static void Update()
        {
            float dt = Time.deltaTime;
            foreach (var t in running.ToArray())
            {
                if (t.killed || t.nested) continue;
                if (t.TargetGone) { t.killed = true; continue; }
                if (!t.isPlaying) continue;
                t.elapsed += dt;
                float full = t.FullDuration;
                bool done = t.elapsed >= full - 1e-5f;
                t.Goto(done ? full : t.elapsed);
                if (done) t.killed = true;
            }
            running.RemoveAll(t => t.killed || t.nested);
        }
    }

    /// <summary>Chained settings (SetLoops, SetEase).</summary>
    public static class TweenSettingsExtensions
    {
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops == 0 ? 1 : loops; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }

        public static Sequence Append(this Sequence s, Tween t) { s.AppendTween(t); return s; }
    }

    /// <summary>Control calls (Play).</summary>
    public static class TweenExtensions
    {
        public static T Play<T>(this T t) where T : Tween { t.isPlaying = true; return t; }
    }
}

// src/HotEnable.cs has using directives for these two DOTween namespaces and uses nothing from them. A namespace is
// in the stand-in's assembly only while it holds a type, so each holds an empty one.
namespace DG.Tweening.Core { internal static class Placeholder { } }
namespace DG.Tweening.Plugins.Options { internal static class Placeholder { } }
