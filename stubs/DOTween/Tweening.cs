// Stand-in for DOTween (DG.Tweening), written from the game's calls: tweens, their settings and callbacks, and
// the per-frame update driven by UnityEngine.Engine.frameEnd. Only what the game's scripts use.
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public enum Ease { Linear, InCubic, OutCubic, InQuint, OutQuint }
    public enum LoopType { Restart, Yoyo }
    public enum RotateMode { Fast, WorldAxisAdd }

    public class Tween
    {
        const double Eps = 1e-6;
        internal object target;
        internal float duration, delay;
        internal Ease? ease;                   // unset: DOTween's default ease, OutQuad
        internal int loops = 1;                // -1: infinite
        internal LoopType loopType;
        internal TweenCallback onStart, onStepComplete, onComplete;
        internal Func<Action<float>> startup;  // reads the start value when the tween starts; returns the setter for an eased fraction
        internal bool killed;
        Action<float> apply;
        bool started, backwards;
        double elapsed;
        int completedLoops;

        internal Tween() { }

        float Eased(float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: return 1 - (1 - t) * (1 - t) * (1 - t);
                case Ease.InQuint: return t * t * t * t * t;
                case Ease.OutQuint: return 1 - (1 - t) * (1 - t) * (1 - t) * (1 - t) * (1 - t);
                default: return 1 - (1 - t) * (1 - t);
            }
        }

        void Start()
        {
            started = true;
            apply = startup();
            if (onStart != null)
                onStart();
        }

        internal void Update(float dt)
        {
            if (delay > 0)
            {
                delay -= dt;
                if (delay > Eps)
                    return;
                dt = Math.Max(0, -delay);
                delay = 0;
            }
            if (!started)
            {
                Start();
                if (killed)
                    return;
            }
            elapsed += dt;
            if (elapsed < duration - Eps)
            {
                float p = (float)(elapsed / duration);
                apply(Eased(backwards ? 1 - p : p));
                return;
            }
            apply(backwards ? 0 : 1);
            completedLoops++;
            bool done = loops >= 0 && completedLoops >= loops;
            if (done)
                DOTween.Remove(this);
            else
            {
                elapsed = Math.Max(0, elapsed - duration);
                if (loopType == LoopType.Yoyo)
                    backwards = !backwards;
            }
            if (onStepComplete != null)
                onStepComplete();
            if (done && onComplete != null)
                onComplete();
        }

        internal void Kill(bool complete)
        {
            if (killed)
                return;
            DOTween.Remove(this);
            if (!complete)
                return;
            if (!started)
                Start();
            apply(loopType == LoopType.Yoyo && loops > 0 && loops % 2 == 0 ? 0 : 1);
            if (onComplete != null)
                onComplete();
        }
    }

    public class Tweener : Tween
    {
        internal Tweener() { }
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();

        static DOTween()
        {
            Engine.frameEnd += Update;
            Engine.reset += () =>
            {
                foreach (Tween t in tweens)
                    t.killed = true;
                tweens.Clear();
            };
        }

        // Tweens added by a callback start updating on the next frame; an exception in a callback does not stop the
        // other tweens, and the first one is rethrown afterwards for the engine to report.
        static void Update(float dt)
        {
            ExceptionDispatchInfo error = null;
            foreach (Tween t in tweens.ToArray())
            {
                if (t.killed)
                    continue;
                try { t.Update(dt); }
                catch (Exception e) { error = error ?? ExceptionDispatchInfo.Capture(e); }
            }
            error?.Throw();
        }

        internal static Tweener Add(object target, float duration, Func<Action<float>> startup)
        {
            var t = new Tweener { target = target, duration = duration, startup = startup };
            tweens.Add(t);
            return t;
        }

        internal static void Remove(Tween t)
        {
            t.killed = true;
            tweens.Remove(t);
        }

        internal static List<Tween> Active { get { return tweens; } }

        public static int TotalPlayingTweens() { return tweens.Count; }

        // Interpolated as a float, rounded to int for the setter.
        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return Add(null, duration, () =>
            {
                int start = getter();
                return f => setter(f >= 1 ? endValue : (int)Math.Round(start + (endValue - start) * f));
            });
        }

        internal static float Lerp(float a, float b, float f) { return f >= 1 ? b : a + (b - a) * f; }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        /// <summary>
        /// SetDelay and SetLoops change the tween even after it has started, unlike DOTween, which
        /// ignores them once a tween has started.
        /// </summary>
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loops = loops; t.loopType = loopType; return t; }
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }
        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween { t.onStepComplete = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }

    public static class TweenExtensions
    {
        // Safe on null and on a tween that has already finished or been killed.
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t != null)
                t.Kill(complete);
        }
    }
}

namespace DG.Tweening.Core
{
    // The game imports this namespace but names nothing from it.
    internal static class Placeholder { }
}
