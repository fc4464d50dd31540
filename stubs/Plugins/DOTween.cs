// Stand-in for DOTween (DG.Tweening): tweens run over the engine stand-in's frames, advanced by a hidden runner object.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>
    /// Only these two eases exist, while DOTween offers many more.
    /// </summary>
    public enum Ease { Linear, OutQuad }

    public sealed class Tweener
    {
        readonly UnityEngine.Object target;
        readonly bool hasTarget;
        readonly float duration;
        readonly Func<Action<float>> start; // captures the start value on the first step and gives the setter for an eased fraction
        Action<float> apply;
        float elapsed;
        bool playing = true;
        internal bool killed;
        Ease ease = Ease.OutQuad;
        TweenCallback onComplete, onUpdate;

        internal Tweener(UnityEngine.Object target, float duration, Func<Action<float>> start)
        {
            this.target = target; hasTarget = !ReferenceEquals(target, null); this.duration = duration; this.start = start;
            TweenRunner.Add(this);
        }

        internal bool Targets(UnityEngine.Object o) { return hasTarget && ReferenceEquals(target, o); }

        public Tweener SetEase(Ease ease) { this.ease = ease; return this; }
        public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }
        public Tweener OnUpdate(TweenCallback action) { onUpdate = action; return this; }
        public void Play() { playing = true; }
        public void Pause() { playing = false; }

        public void Kill(bool complete = false)
        {
            if (killed) return;
            if (complete) { playing = true; elapsed = duration; Step(0f); }
            killed = true;
        }

        internal void Step(float dt)
        {
            if (killed || !playing) return;
            if (hasTarget && target == null) { killed = true; return; }
            if (apply == null) apply = start();
            elapsed += dt;
            float t = duration <= 0f ? 1f : Mathf.Clamp01(elapsed / duration);
            apply(ease == Ease.Linear ? t : t * (2f - t));
            if (onUpdate != null) onUpdate();
            if (t < 1f) return;
            killed = true;
            if (onComplete != null) onComplete();
        }
    }

    sealed class TweenRunner : MonoBehaviour
    {
        static TweenRunner runner;
        static readonly List<Tweener> live = new List<Tweener>();

        internal static void Add(Tweener t)
        {
            if (runner == null)
            {
                live.Clear();
                var go = new GameObject("[DOTween]");
                go.hideFlags = HideFlags.HideAndDontSave;
                DontDestroyOnLoad(go);
                runner = go.AddComponent<TweenRunner>();
            }
            live.Add(t);
        }

        internal static int Kill(UnityEngine.Object target, bool complete)
        {
            int n = 0;
            foreach (var t in live.ToArray()) if (!t.killed && t.Targets(target)) { t.Kill(complete); n++; }
            return n;
        }

        void Update()
        {
            foreach (var t in live.ToArray()) t.Step(Time.deltaTime);
            live.RemoveAll(t => t.killed);
        }
    }

    public static class DOTween
    {
        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return new Tweener(null, duration, () => { float a = getter(); return f => setter(a + (endValue - a) * f); });
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// snapping is ignored by DOMove, DOLocalMoveX, DOJump and DOAnchorPos, whereas DOTween
        /// rounds values to whole numbers when it is true.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, duration, () => { var a = target.position; return f => target.position = Vector3.Lerp(a, endValue, f); });
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, duration, () =>
            {
                float a = target.localPosition.x;
                return f => { var p = target.localPosition; p.x = a + (endValue - a) * f; target.localPosition = p; };
            });
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, duration, () => { var a = target.rotation; var b = Quaternion.Euler(endValue); return f => target.rotation = Quaternion.Slerp(a, b, f); });
        }

        // Hops numJumps times, each a parabola jumpPower high, while moving to endValue.
        public static Tweener DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            return new Tweener(target, duration, () =>
            {
                var a = target.position;
                return f => { float h = f * numJumps % 1f; target.position = Vector3.Lerp(a, endValue, f) + Vector3.up * (f >= 1f ? 0f : 4f * jumpPower * h * (1f - h)); };
            });
        }

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, duration, () => { var a = target.anchoredPosition; return f => target.anchoredPosition = Vector2.Lerp(a, endValue, f); });
        }

        // Random offsets up to strength that shrink to nothing, ending where it started.
        public static Tweener DOShakeAnchorPos(this RectTransform target, float duration, float strength = 100f, int vibrato = 10)
        {
            // vibrato is ignored, and a new random direction is taken on every step, whereas
            // DOTween uses vibrato to set how many shakes occur.
            return new Tweener(target, duration, () =>
            {
                var a = target.anchoredPosition; var rnd = new System.Random();
                return f =>
                {
                    double r = rnd.NextDouble() * Math.PI * 2; float s = strength * (1f - f);
                    target.anchoredPosition = a + new Vector2((float)Math.Cos(r) * s, (float)Math.Sin(r) * s);
                };
            }).SetEase(Ease.Linear);
        }

        public static int DOKill(this Component target, bool complete = false) { return TweenRunner.Kill(target, complete); }
    }
}
