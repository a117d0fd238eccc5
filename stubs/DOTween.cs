// Stand-in for DOTween (DG.Tweening), not DOTween itself: DOScale tweens of a transform's
// localScale with the InBack and OutBack curves, advanced each frame by a component of their own.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core;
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
        readonly Transform target;
        readonly Vector3 endValue;
        readonly float duration;
        Vector3 startValue;
        float elapsed = -1f;
        Ease ease;
        TweenCallback onComplete;

        internal Tweener(Transform target, Vector3 endValue, float duration)
        {
            this.target = target;
            this.endValue = endValue;
            this.duration = duration;
        }

        // Tweens here ignore time scale anyway, so independent update changes nothing.
        public Tweener SetUpdate(bool isIndependentUpdate)
        {
            return this;
        }

        public Tweener SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        /// <summary>
        /// Takes the start value on its first step; true once it has reached the end.
        /// </summary>
        internal bool Advance(float deltaTime)
        {
            if (elapsed < 0f)
            {
                startValue = target.localScale;
                elapsed = 0f;
            }
            elapsed += deltaTime;
            float position = duration > 0f ? Math.Min(elapsed / duration, 1f) : 1f;
            target.localScale = Vector3Plugin.Evaluate(startValue, endValue, EaseCurve.Evaluate(ease, position));
            if (position < 1f)
            {
                return false;
            }
            onComplete?.Invoke();
            return true;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Tweener tweener = new Tweener(target, endValue, duration);
            DOTweenComponent.Add(tweener);
            return tweener;
        }
    }
}

namespace DG.Tweening.Core
{
    /// <summary>
    /// Lives on its own object, made with the first tween of a scene, and advances every tween.
    /// </summary>
    public class DOTweenComponent : MonoBehaviour
    {
        static DOTweenComponent instance;
        readonly List<Tweener> tweens = new List<Tweener>();

        internal static void Add(Tweener tweener)
        {
            if (instance == null || !Engine.roots.Contains(instance.gameObject))
            {
                instance = new GameObject("[DOTween]").AddComponent<DOTweenComponent>();
            }
            instance.tweens.Add(tweener);
        }

        void Update()
        {
            foreach (Tweener tweener in tweens.ToArray())
            {
                if (tweener.Advance(Time.deltaTime))
                {
                    tweens.Remove(tweener);
                }
            }
        }
    }
}

namespace DG.Tweening.Plugins.Core
{
    public static class Vector3Plugin
    {
        public static Vector3 Evaluate(Vector3 from, Vector3 to, float amount)
        {
            return new Vector3(from.x + (to.x - from.x) * amount, from.y + (to.y - from.y) * amount, from.z + (to.z - from.z) * amount);
        }
    }

    public static class EaseCurve
    {
        const float overshoot = 1.70158f;

        public static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.InBack:
                    return t * t * ((overshoot + 1f) * t - overshoot);
                case Ease.OutBack:
                    t -= 1f;
                    return t * t * ((overshoot + 1f) * t + overshoot) + 1f;
                default:
                    return t;
            }
        }
    }
}
