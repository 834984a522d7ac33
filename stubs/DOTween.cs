// A small working replacement for DOTween (DG.Tweening), which NuGet does not serve: each tween moves its
// value from where it is to the end value over the duration in the stand-in's frames, then calls
// OnComplete once. A tween whose target is destroyed stops.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tween
    {
        internal static readonly List<Tween> all = new List<Tween>();
        readonly UnityEngine.Object target;
        readonly float duration;
        readonly Action<float> apply;
        float elapsed;
        TweenCallback onComplete;

        internal Tween(UnityEngine.Object target, float duration, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
            all.Add(this);
        }

        public Tween OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        internal static void StepAll(float deltaTime)
        {
            foreach (var tween in all.ToList())
            {
                if (!tween.target)
                {
                    all.Remove(tween);
                    continue;
                }
                tween.elapsed += deltaTime;
                float t = tween.duration <= 0 ? 1 : Math.Min(1, tween.elapsed / tween.duration);
                tween.apply(t);
                if (t < 1) continue;
                all.Remove(tween);
                tween.onComplete?.Invoke();
            }
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// Progress is linear in this stub, whereas DOTween applies its default ease, OutQuad,
        /// unless another ease is set.
        /// </summary>
        static float Lerp(float a, float b, float t) => a + (b - a) * t;

        public static Tween DOColor(this Image target, Color endValue, float duration)
        {
            Color from = target.color;
            return new Tween(target, duration, t => target.color = new Color(Lerp(from.r, endValue.r, t),
                Lerp(from.g, endValue.g, t), Lerp(from.b, endValue.b, t), Lerp(from.a, endValue.a, t)));
        }

        public static Tween DOScale(this Transform target, float endValue, float duration)
        {
            Vector3 from = target.localScale;
            return new Tween(target, duration, t => target.localScale = new Vector3(Lerp(from.x, endValue, t),
                Lerp(from.y, endValue, t), Lerp(from.z, endValue, t)));
        }
    }
}
