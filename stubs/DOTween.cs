// Stand-in for DOTween (DG.Tweening), which cannot be had here: a float tweened linearly over the
// engine's frames, driven, as DOTween's own is, by a component of its own.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public class Tweener
    {
        internal Action<float> setter;
        internal float from, to, duration, elapsed;
        internal Action onComplete;

        public Tweener OnComplete(Action action)
        {
            onComplete = action;
            return this;
        }
    }

    public static class DOTween
    {
        static TweenRunner runner;

        public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            if (runner == null) runner = new GameObject("[DOTween]").AddComponent<TweenRunner>();
            var tween = new Tweener { setter = setter, from = getter(), to = endValue, duration = duration };
            runner.tweens.Add(tween);
            return tween;
        }
    }

    internal class TweenRunner : MonoBehaviour
    {
        internal readonly List<Tweener> tweens = new List<Tweener>();

        void Update()
        {
            foreach (Tweener tween in tweens.ToArray())
            {
                tween.elapsed += Time.deltaTime;
                // Progress here is linear. DOTween applies its default ease, OutQuad, unless
                // another is set, so the values in between differ from the real library's.
                float progress = Math.Min(1f, tween.elapsed / tween.duration);
                tween.setter(tween.from + (tween.to - tween.from) * progress);
                if (progress < 1f) continue;
                tweens.Remove(tween);
                tween.onComplete?.Invoke();
            }
        }
    }
}
