// DOTween replacement: Sequence, tweens played one after another on one timeline.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public partial class Sequence : Tween
    {
        readonly List<(Tween tween, float offset)> children = new List<(Tween, float)>();

        internal Sequence() { ease = Ease.Linear; }

        internal void AppendTween(Tween t)
        {
            if (t == null || t.nested) return;
            if (t.loops < 0) t.loops = 1;
            t.nested = true;
            t.isPlaying = true;
            DOTween.Remove(t);
            children.Add((t, duration));
            duration += t.FullDuration;
        }

        internal override bool TargetGone
        {
            get { foreach (var c in children) if (c.tween.TargetGone) return true; return false; }
        }

        internal override void Begin() { }

        internal override void RenderCycle(float timeInCycle, bool restarted)
        {
            if (restarted)
                for (int i = children.Count - 1; i >= 0; i--) children[i].tween.Rewind();
            float time = duration > 0f ? Evaluate(ease, timeInCycle / duration) * duration : timeInCycle;
            foreach (var (tween, offset) in children)
            {
                if (time < offset) break;
                tween.Goto(Math.Min(time - offset, tween.FullDuration));
            }
        }
    }

    /// <summary>The editor-set tween component; the game only keeps a reference to it.</summary>
    public partial class DOTweenAnimation : UnityEngine.MonoBehaviour { }
}
