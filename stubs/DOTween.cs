// Plain stand-in for DOTween: scale tweens, callbacks and sequences on the stand-in engine's clock, with no easing.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { InOutSine }

    public class Tween
    {
        readonly float duration;
        readonly Action onEnd;
        float elapsed;

        internal Tween(float duration, Action onEnd)
        {
            this.duration = duration;
            this.onEnd = onEnd;
        }

        /// <summary>
        /// The ease is ignored here, unlike DOTween, which uses it to shape the tween's progress
        /// over time.
        /// </summary>
        public Tween SetEase(Ease ease)
        {
            return this;
        }

        // Runs dt seconds of the tween: the time left over once it has ended, or -1 while it runs.
        internal virtual float Step(float dt)
        {
            elapsed += dt;
            if (elapsed < duration)
                return -1;
            onEnd();
            return elapsed - duration;
        }

        internal virtual void Rewind()
        {
            elapsed = 0;
        }
    }

    public class Sequence : Tween
    {
        readonly List<Tween> steps = new();
        int index, loop, loops = 1;

        internal Sequence() : base(0, null) { }

        public void Append(Tween tween)
        {
            DOTween.active.Remove(tween);
            steps.Add(tween);
        }

        public void AppendCallback(Action callback)
        {
            steps.Add(new Tween(0, callback));
        }

        public void SetLoops(int loops)
        {
            this.loops = loops;
        }

        public void Play() { }

        internal override float Step(float dt)
        {
            while (loop < loops && dt >= 0)
            {
                dt = steps[index].Step(dt);
                if (dt >= 0 && ++index == steps.Count)
                {
                    index = 0;
                    loop++;
                    steps.ForEach(step => step.Rewind());
                }
            }
            return dt;
        }

        internal override void Rewind()
        {
            index = loop = 0;
            steps.ForEach(step => step.Rewind());
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> active = new();

        public static Sequence Sequence()
        {
            return Play(new Sequence());
        }

        public static Tween DOScale(this Transform target, float endValue, float duration)
        {
            // The scale jumps to endValue only once the duration has run out, unlike DOTween,
            // which changes it gradually over the duration.
            return Play(new Tween(duration, () => target.localScale = new Vector3(endValue, endValue, endValue)));
        }

        public static void Clear()
        {
            active.Clear();
        }

        static T Play<T>(T tween) where T : Tween
        {
            active.Add(tween);
            return tween;
        }

        // Called by the stand-in engine's clock each frame; a tween that has ended leaves the list.
        internal static void Update(float dt)
        {
            foreach (Tween tween in active.ToArray())
                if (tween.Step(dt) >= 0)
                    active.Remove(tween);
        }
    }
}
