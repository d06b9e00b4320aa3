// Stand-in for the DOTween plug-in (DG.Tweening): DOScale and DOFade tweened linearly over the
// frames that PlayerLoop runs, with OnComplete and DOKill.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public class Tween
    {
        private readonly Action<float> _apply;
        private readonly float _duration;
        private float _elapsed;
        private Action _onComplete;

        internal readonly object target;

        internal Tween(object target, float duration, Action<float> apply)
        {
            this.target = target;
            _duration = duration;
            _apply = apply;
        }

        public bool IsComplete { get; private set; }

        internal void Kill()
        {
            IsComplete = true;
        }

        /// <summary>Moves the tween on by dt; true when it has ended.</summary>
        internal bool Advance(float dt)
        {
            if (IsComplete)
            {
                return true;
            }
            _elapsed += dt;
            float t = _duration <= 0 ? 1 : Mathf.Clamp01(_elapsed / _duration);
            _apply(t);
            if (t >= 1)
            {
                IsComplete = true;
                if (_onComplete != null)
                {
                    _onComplete();
                }
            }
            return IsComplete;
        }

        internal Tween SetOnComplete(Action action)
        {
            _onComplete = action;
            return this;
        }
    }

    public sealed class Tweener : Tween
    {
        internal Tweener(object target, float duration, Action<float> apply) : base(target, duration, apply)
        {
        }
    }

    public delegate void TweenCallback();

    public static class DOTween
    {
        private static readonly List<Tween> Running = new List<Tween>();
        private static bool _hooked;

        internal static Tweener Start(object target, float duration, Action<float> apply)
        {
            if (!_hooked)
            {
                _hooked = true;
                PlayerLoop.OnFrame += Update;
            }
            // A new tween on the same target replaces the running one, as the scripts expect.
            Kill(target);
            var tween = new Tweener(target, duration, apply);
            Running.Add(tween);
            return tween;
        }

        internal static void Kill(object target)
        {
            foreach (Tween running in Running)
            {
                if (running.target == target)
                {
                    running.Kill();
                }
            }
        }

        private static void Update(float dt)
        {
            foreach (Tween tween in Running.ToArray())
            {
                if (tween.Advance(dt))
                {
                    Running.Remove(tween);
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.localScale;
            return DOTween.Start(target, duration, t => target.localScale = Vector3.Lerp(from, endValue, t));
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static void DOKill(this Component target)
        {
            DOTween.Kill(target);
        }

        public static Tweener DOFade(this AudioSource target, float endValue, float duration)
        {
            float from = target.volume;
            return DOTween.Start(target, duration, t => target.volume = Mathf.Lerp(from, endValue, t));
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.SetOnComplete(() => action());
            return t;
        }
    }
}
