// Stand-in for DOTween (DG.Tweening): tweens of position, Y scale and alpha that advance with the
// frames, relative when asked, eased, calling OnComplete at their end.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG
{
}

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Unset, Linear, OutCubic }

    public class Tween
    {
        internal UnityEngine.Object target;
        internal Func<float[]> getter;
        internal Action<float[]> setter;
        internal float[] endValue, from, to;
        internal float duration, elapsed;
        internal bool relative;
        internal Ease ease = Ease.OutCubic;
        internal TweenCallback onComplete;
    }

    public class Tweener : Tween { }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        internal static Tweener To(UnityEngine.Object target, Func<float[]> getter, Action<float[]> setter, float[] endValue, float duration)
        {
            Tweener t = new Tweener { target = target, getter = getter, setter = setter, endValue = endValue, duration = duration };
            tweens.Add(t);
            return t;
        }

        internal static void Advance(float deltaTime)
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (t.target == null) { tweens.Remove(t); continue; }
                if (t.from == null)
                {
                    t.from = t.getter();
                    t.to = new float[t.from.Length];
                    for (int i = 0; i < t.to.Length; i++) t.to[i] = t.relative ? t.from[i] + t.endValue[i] : t.endValue[i];
                }
                else t.elapsed += deltaTime;
                float k = t.duration <= 0 ? 1 : Math.Min(1, t.elapsed / t.duration);
                // Every ease except Linear plays as OutCubic, which is also the default set in
                // Tween, whereas DOTween's own default is OutQuad and it offers many more eases.
                float e = t.ease == Ease.Linear ? k : 1 - (1 - k) * (1 - k) * (1 - k);
                float[] value = new float[t.from.Length];
                for (int i = 0; i < value.Length; i++) value[i] = t.from[i] + (t.to[i] - t.from[i]) * e;
                t.setter(value);
                if (k < 1) continue;
                tweens.Remove(t);
                t.onComplete?.Invoke();
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween { t.relative = isRelative; return t; }
        /// <summary>
        /// The flag is ignored and a tween is always removed when it ends, whereas in DOTween
        /// passing false keeps a finished tween alive so it can be played again.
        /// </summary>
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween { return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T Play<T>(this T t) where T : Tween { return t; }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.To(target, () => new[] { target.position.x, target.position.y, target.position.z },
                v => target.position = new Vector3(v[0], v[1], v[2]), new[] { endValue.x, endValue.y, endValue.z }, duration);
        }
        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return DOTween.To(target, () => new[] { target.localScale.y },
                v => target.localScale = new Vector3(target.localScale.x, v[0], target.localScale.z), new[] { endValue }, duration);
        }
        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return DOTween.To(target, () => new[] { target.color.a },
                v => target.color = new Color(target.color.r, target.color.g, target.color.b, v[0]), new[] { endValue }, duration);
        }
    }
}
