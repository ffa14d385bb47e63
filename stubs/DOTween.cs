// Stand-in for the DOTween library: a scale tween that the engine's frames advance, with its ease
// and a callback at the end.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        InBack,
        OutBack
    }

    public delegate void TweenCallback();

    public class Tweener
    {
        private const float back = 1.70158f;

        private readonly Transform target;
        private readonly Vector3 from;
        private readonly Vector3 to;
        private readonly float duration;
        private float elapsed;
        /// <summary>
        /// In this stub a tween starts with Linear ease, while DOTween's default ease is OutQuad.
        /// </summary>
        private Ease ease = Ease.Linear;
        private TweenCallback onComplete;

        internal Tweener(Transform target, Vector3 to, float duration)
        {
            this.target = target;
            this.from = target.localScale;
            this.to = to;
            this.duration = duration;
            Engine.tickers.Add(Tick);
        }

        public Tweener SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        public Tweener OnComplete(TweenCallback callback)
        {
            onComplete = callback;
            return this;
        }

        private float Eased(float t)
        {
            switch (ease)
            {
                case Ease.InBack:
                    return (back + 1) * t * t * t - back * t * t;
                case Ease.OutBack:
                    return 1 + (back + 1) * (float)Math.Pow(t - 1, 3) + back * (t - 1) * (t - 1);
                default:
                    return t;
            }
        }

        /// <summary>
        /// One frame of the tween; false once it has ended (or its target is destroyed).
        /// </summary>
        private bool Tick(float deltaTime)
        {
            if (!target)
                return false;
            elapsed += deltaTime;
            float t = duration > 0 ? Math.Min(1f, elapsed / duration) : 1f;
            float k = Eased(t);
            target.localScale = new Vector3(from.x + (to.x - from.x) * k, from.y + (to.y - from.y) * k, from.z + (to.z - from.z) * k);
            if (t < 1f)
                return true;
            if (onComplete != null)
                onComplete();
            return false;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, endValue, duration);
        }
    }
}
