// Stand-in for DOTween (DG.Tweening): tweens and sequences that StandIn.Step plays over game time.
// A tween starts on the next step, takes its start value then, and interpolates to its end value.
// Shakes move along x and end where they began; the rotation shake only takes its time (the stand-in
// Transform has no rotation); a path is walked in straight segments; snapping and randomness are unused.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { OutQuad, InCubic }

    public enum PathType { CatmullRom }

    public enum PathMode { Full3D }

    public abstract class Tween
    {
        internal float duration, delay, elapsed;
        internal int loops = 1, loop;
        internal Ease ease;
        internal TweenCallback onComplete;

        internal Tween() => StandIn.tweens.Add(this);

        // Plays the tween at local time 0..duration of the current loop.
        internal abstract void Render(float local);
        internal virtual void Rewind() { }

        // Advances a playing tween by dt; true once all its loops are over.
        internal bool Tick(float dt)
        {
            elapsed += dt;
            float t = elapsed - delay;
            if (t < 0) return false;
            for (;;)
            {
                float local = t - loop * duration;
                if (local < duration)
                {
                    Render(local);
                    return false;
                }
                Render(duration);
                if (++loop == loops)
                {
                    onComplete?.Invoke();
                    return true;
                }
                Rewind();
            }
        }
    }

    public class Tweener : Tween
    {
        readonly Func<Action<float>> start;
        Action<float> set;

        // start reads the start value and gives the setter of progress 0..1.
        internal Tweener(float duration, Func<Action<float>> start)
        {
            this.duration = duration;
            this.start = start;
        }

        internal override void Render(float local)
        {
            set ??= start();
            float p = duration > 0 ? local / duration : 1;
            set(ease == Ease.InCubic ? p * p * p : p * (2 - p));
        }
    }

    // Parts play one after another; a nested tween plays once, without its own delay or loops.
    public sealed class Sequence : Tween
    {
        readonly List<(float at, Tween tween, TweenCallback callback)> parts = new List<(float, Tween, TweenCallback)>();
        int next;

        internal Sequence() { }

        public Sequence Append(Tween t)
        {
            StandIn.tweens.Remove(t);
            parts.Add((duration, t, null));
            duration += t.duration;
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            parts.Add((duration, null, callback));
            return this;
        }

        internal override void Rewind() => next = 0;

        internal override void Render(float local)
        {
            for (; next < parts.Count && parts[next].at <= local; next++)
            {
                var (at, tween, callback) = parts[next];
                if (tween == null)
                {
                    callback();
                    continue;
                }
                // A nested tween's OnComplete never runs here, because only Tick calls it. DOTween
                // runs it inside a Sequence too.
                tween.Render(Math.Min(local - at, tween.duration));
                if (local - at < tween.duration) return;
            }
        }
    }

    public static class DOTween
    {
        public static Sequence Sequence() => new Sequence();
    }

    public static class TweenSettingsExtensions
    {
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        // As in DOTween, 0 loops plays once.
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            t.loops = loops == 0 ? 1 : loops;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            new Tweener(duration, () =>
            {
                var s = target.localScale;
                return p => target.localScale = s + (endValue - s) * p;
            });

        public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1, int vibrato = 10,
            float randomness = 90, bool snapping = false, bool fadeOut = true) =>
            new Tweener(duration, () =>
            {
                var s = target.localPosition;
                return p => target.localPosition = s + new Vector3(p < 1 ? strength * (fadeOut ? 1 - p : 1) * MathF.Sin(2 * MathF.PI * vibrato * p) : 0, 0);
            });

        public static Tweener DOShakeRotation(this Transform target, float duration, float strength = 90, int vibrato = 10,
            float randomness = 90, bool fadeOut = true) =>
            new Tweener(duration, () => p => { });

        public static Tweener DOLocalPath(this Transform target, Vector3[] path, float duration, PathType pathType, PathMode pathMode) =>
            new Tweener(duration, () =>
            {
                var points = new List<Vector3> { target.localPosition };
                points.AddRange(path);
                return p =>
                {
                    // Each segment gets an equal share of the time whatever its length. DOTween
                    // paces movement along a path by its length.
                    float f = p * (points.Count - 1);
                    int i = Math.Min((int)f, points.Count - 2);
                    target.localPosition = points[i] + (points[i + 1] - points[i]) * (f - i);
                };
            });
    }

    public static class DOTweenModuleUI
    {
        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false) =>
            new Tweener(duration, () =>
            {
                var s = target.anchoredPosition.y;
                return p => target.anchoredPosition = new Vector2(target.anchoredPosition.x, s + (endValue - s) * p);
            });

        public static Tweener DOFillAmount(this Image target, float endValue, float duration) =>
            new Tweener(duration, () =>
            {
                var s = target.fillAmount;
                return p => target.fillAmount = s + (endValue - s) * p;
            });

        public static Tweener DOFade(this Text target, float endValue, float duration) =>
            new Tweener(duration, () =>
            {
                var c = target.color;
                var s = c.a;
                return p =>
                {
                    c.a = s + (endValue - s) * p;
                    target.color = c;
                };
            });
    }
}
