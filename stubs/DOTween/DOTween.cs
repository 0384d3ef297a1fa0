// Stand-in for DOTween (DG.Tweening): colour and fade tweens on sprites that the engine's frames
// advance by Time.deltaTime, with completion callbacks, pause and play.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public static class DOTween
    {
        public static bool defaultAutoKill = true;
        static List<Tween> tweens = new List<Tween>();

        static DOTween() { EngineHost.Tick += Update; }

        internal static T Add<T>(T tween) where T : Tween
        {
            tweens.Add(tween);
            return tween;
        }

        /// <summary>Tweens move in the order they were made; each one's completion callback runs as it finishes.</summary>
        static void Update()
        {
            foreach (Tween t in tweens.ToList())
            {
                if (!t.target) { tweens.Remove(t); continue; }
                if (!t.playing) continue;
                t.elapsed += Time.deltaTime;
                // Progress is applied linearly here, whereas real DOTween eases tweens with
                // OutQuad by default, so values along the way differ though the end value matches.
                t.apply(Mathf.Clamp01(t.elapsed / t.duration));
                if (t.elapsed < t.duration) continue;
                t.playing = false;
                if (t.autoKill) tweens.Remove(t);
                if (t.onComplete != null) t.onComplete();
            }
        }
    }

    public class Tween
    {
        internal UnityEngine.Object target;
        internal float duration, elapsed;
        internal bool playing = true, autoKill = DOTween.defaultAutoKill;
        internal Action<float> apply;
        internal TweenCallback onComplete;

        internal Tween(UnityEngine.Object target, float duration, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
        }

        public bool IsPlaying() { return playing; }
        public void Pause() { playing = false; }
        public void Play() { playing = true; }
    }

    public class Tweener : Tween
    {
        internal Tweener(UnityEngine.Object target, float duration, Action<float> apply) : base(target, duration, apply) { }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            float from = target.color.a;
            return DOTween.Add(new Tweener(target, duration, p => { Color c = target.color; c.a = from + (endValue - from) * p; target.color = c; }));
        }

        public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            Color from = target.color;
            return DOTween.Add(new Tweener(target, duration, p => target.color = Color.Lerp(from, endValue, p)));
        }
    }
}
