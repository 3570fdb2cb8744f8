// Stand-in for DOTween (DG.Tweening) (not the real library): tweens interpolate real values on the
// engine's frame loop (EngineHost.FrameTick) in scaled time, start from the value the target has at
// their first update, fire OnComplete once at the end and auto-kill; Kill stops without completing.
// Default ease OutQuad, as DOTween's. A tween whose target was destroyed is dropped (safe mode).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum LoopType { Restart, Yoyo, Incremental }

    public class Tween
    {
        internal object target;
        internal float duration;
        internal float elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool active = true;
        internal bool started;
        internal Action startup;
        internal Action<float> apply;
        internal TweenCallback onComplete;

        public Tween OnComplete(TweenCallback action) { onComplete = action; return this; }

        /// <summary>loops -1 runs forever (until killed).</summary>
        public Tween SetLoops(int loops, LoopType loopType) { this.loops = loops; this.loopType = loopType; return this; }

        public bool IsPlaying() { return active; }

        public void Kill(bool complete = false)
        {
            if (!active) return;
            if (complete) { Complete(); return; }
            active = false;
        }

        static float Ease(float p) { return p * (2f - p); }

        void Apply(float p, int loop)
        {
            // Only Yoyo reverses direction; Incremental runs like Restart in this stub, whereas
            // DOTween's Incremental adds the whole change again on each loop.
            if (loopType == LoopType.Yoyo && loop % 2 == 1) p = 1f - p;
            apply(Ease(p));
        }

        internal void Complete()
        {
            if (!started) { started = true; startup(); }
            Apply(1f, loops > 0 ? loops - 1 : 0);
            active = false;
            if (onComplete != null) DOTween.Call(onComplete);
        }

        /// <summary>Advances by dt seconds; false once the tween is done.</summary>
        internal void Update(float dt)
        {
            if (target is UnityEngine.Object o && o == null) { active = false; return; }
            if (!started) { started = true; startup(); }
            elapsed += dt;
            if (duration <= 0f || (loops > 0 && elapsed >= duration * loops)) { Complete(); return; }
            int loop = (int)(elapsed / duration);
            Apply((elapsed - loop * duration) / duration, loop);
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();

        static void Hook()
        {
            EngineHost.FrameTick -= Tick;
            EngineHost.FrameTick += Tick;
            EngineHost.OnReset -= Reset;
            EngineHost.OnReset += Reset;
        }

        static void Reset() { foreach (var t in tweens) t.active = false; tweens.Clear(); }

        static void Tick()
        {
            float dt = Time.deltaTime;
            foreach (var t in tweens.ToArray())
                if (t.active) t.Update(dt);
            tweens.RemoveAll(t => !t.active);
        }

        internal static void Call(TweenCallback cb)
        {
            try { cb(); }
            catch (Exception e) { Debug.LogError("DOTween callback: " + e); }
        }

        internal static Tween Make<T>(object target, Func<T> get, Action<T> set, T end, float duration, Func<T, T, float, T> lerp)
        {
            Hook();
            T from = default(T);
            var t = new Tween { target = target, duration = duration };
            t.startup = () => from = get();
            t.apply = p => set(lerp(from, end, p));
            tweens.Add(t);
            return t;
        }

        /// <summary>Kills the tweens of that exact target; returns how many.</summary>
        internal static int Kill(object target, bool complete)
        {
            int n = 0;
            foreach (var t in tweens.ToArray())
                if (t.active && (target == null || ReferenceEquals(t.target, target))) { t.Kill(complete); n++; }
            return n;
        }

        public static int KillAll(bool complete = false) { return Kill(null, complete); }
    }

    public static class ShortcutExtensions
    {
        static Vector3 V3(Vector3 a, Vector3 b, float p) { return a + (b - a) * p; }
        static float F(float a, float b, float p) { return a + (b - a) * p; }

        public static Tween DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return DOTween.Make(target, () => target.alpha, v => target.alpha = v, endValue, duration, F);
        }

        public static Tween DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Make(target, () => target.localScale, v => target.localScale = v, endValue, duration, V3);
        }

        public static Tween DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Make(target, () => target.position, v => target.position = v, endValue, duration, V3);
        }

        public static Tween DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Make(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, V3);
        }

        public static Tween DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return DOTween.Make(target, () => target.localPosition.y,
                v => { var p = target.localPosition; p.y = v; target.localPosition = p; }, endValue, duration, F);
        }

        /// <summary>Shakes the position around where it was (vibrato swings over the duration, shrinking
        /// to nothing if fadeOut) and ends back there. Deterministic: it draws no random numbers.</summary>
        public static Tween DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            Vector3 start = Vector3.zero;
            // The randomness and snapping arguments are ignored and the swing follows fixed sine
            // waves, whereas DOTween picks random shake directions within randomness degrees and
            // rounds positions to integers when snapping is true.
            return DOTween.Make(target, () => start = target.position, v => target.position = v, Vector3.zero, duration,
                (a, b, p) =>
                {
                    if (p >= 1f) return start;
                    float k = fadeOut ? 1f - p : 1f, w = p * vibrato * Mathf.PI * 2f;
                    return start + new Vector3(strength.x * Mathf.Sin(w), strength.y * Mathf.Cos(w * 1.3f), strength.z * Mathf.Sin(w * 0.7f)) * k;
                });
        }

        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.Kill(target, complete);
        }
    }
}
