// A small working replacement of DOTween (namespace DG.Tweening), not DOTween itself: only the calls
// the game's scripts make. Each DO... call tweens one axis of a Transform's position or scale over its
// duration, advanced by Time.deltaTime from an updater object of its own that a level load keeps.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Only three eases exist here, where DOTween's Ease has many more.
    /// </summary>
    public enum Ease
    {
        Linear,
        OutExpo,
        OutElastic
    }

    public class Tweener
    {
        readonly Transform target;
        readonly bool scale;
        readonly int axis;
        readonly float duration;
        readonly bool snapping;
        float from;
        float to;
        float elapsed;
        bool started;
        /// <summary>
        /// Left unset, ease stays Linear, while a DOTween tween without SetEase uses OutQuad.
        /// </summary>
        Ease ease;

        internal Tweener(Transform target, bool scale, int axis, float to, float duration, bool snapping)
        {
            this.target = target;
            this.scale = scale;
            this.axis = axis;
            this.to = to;
            this.duration = duration;
            this.snapping = snapping;
            TweenUpdater.Add(this);
        }

        float Value
        {
            get
            {
                Vector3 v = scale ? target.localScale : target.position;
                return axis == 0 ? v.x : v.y;
            }
            set
            {
                Vector3 v = scale ? target.localScale : target.position;
                if (axis == 0)
                {
                    v.x = value;
                }
                else
                {
                    v.y = value;
                }
                if (scale)
                {
                    target.localScale = v;
                }
                else
                {
                    target.position = v;
                }
            }
        }

        public Tweener SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        // Sets the given value at once and runs back to the value the target had.
        public Tweener From()
        {
            from = to;
            to = Value;
            Value = from;
            started = true;
            return this;
        }

        // Returns true once the tween is done.
        internal bool Advance(float deltaTime)
        {
            if (!started)
            {
                from = Value;
                started = true;
            }
            elapsed = System.Math.Min(elapsed + deltaTime, duration);
            float value = elapsed >= duration ? to : from + (to - from) * Curve(elapsed / duration);
            Value = snapping ? (float)System.Math.Round(value) : value;
            return elapsed >= duration;
        }

        float Curve(float t)
        {
            switch (ease)
            {
                case Ease.OutExpo:
                    return 1 - (float)System.Math.Pow(2, -10 * t);
                case Ease.OutElastic:
                    return (float)(System.Math.Pow(2, -10 * t) * System.Math.Sin((t - 0.075) * 2 * System.Math.PI / 0.3)) + 1;
                default:
                    return t;
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, false, 0, endValue, duration, snapping);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, false, 1, endValue, duration, snapping);
        }

        public static Tweener DOScaleX(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, true, 0, endValue, duration, false);
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, true, 1, endValue, duration, false);
        }
    }

    class TweenUpdater : MonoBehaviour
    {
        static readonly List<Tweener> tweens = new List<Tweener>();
        static TweenUpdater instance;

        internal static void Add(Tweener tween)
        {
            if (instance == null)
            {
                GameObject updater = new GameObject("[DOTween]");
                instance = updater.AddComponent<TweenUpdater>();
                Object.DontDestroyOnLoad(updater);
            }
            tweens.Add(tween);
        }

        void Update()
        {
            tweens.RemoveAll(tween => tween.Advance(Time.deltaTime));
        }
    }
}
