// Stand-in for DOTween's shortcut extensions, written from the game's calls: the start value is read when the
// tween starts (after its delay), and the end value is set exactly when a cycle completes.
using System;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.Add(target, duration, () =>
            {
                float start = target.localPosition.x;
                return f => { Vector3 p = target.localPosition; p.x = Snap(DOTween.Lerp(start, endValue, f), snapping); target.localPosition = p; };
            });
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.Add(target, duration, () =>
            {
                float start = target.localPosition.y;
                return f => { Vector3 p = target.localPosition; p.y = Snap(DOTween.Lerp(start, endValue, f), snapping); target.localPosition = p; };
            });
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return DOTween.Add(target, duration, () =>
            {
                Action<Vector3> set = v => target.localRotation = Quaternion.Euler(v.x, v.y, v.z);
                return Rotation(target.localRotation.eulerAngles, endValue, mode, set);
            });
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return DOTween.Add(target, duration, () =>
            {
                Action<Vector3> set = v => target.rotation = Quaternion.Euler(v.x, v.y, v.z);
                return Rotation(target.rotation.eulerAngles, endValue, mode, set);
            });
        }

        public static Tweener DOScaleX(this Transform target, float endValue, float duration)
        {
            return DOTween.Add(target, duration, () =>
            {
                float start = target.localScale.x;
                return f => { Vector3 s = target.localScale; s.x = DOTween.Lerp(start, endValue, f); target.localScale = s; };
            });
        }

        public static Tweener DOOrthoSize(this Camera target, float endValue, float duration)
        {
            return DOTween.Add(target, duration, () =>
            {
                float start = target.orthographicSize;
                return f => target.orthographicSize = DOTween.Lerp(start, endValue, f);
            });
        }

        public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            return DOTween.Add(target, duration, () =>
            {
                Color s = target.color;
                return f => target.color = new Color(DOTween.Lerp(s.r, endValue.r, f), DOTween.Lerp(s.g, endValue.g, f), DOTween.Lerp(s.b, endValue.b, f), DOTween.Lerp(s.a, endValue.a, f));
            });
        }

        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            return DOTween.Add(target, duration, () =>
            {
                float start = target.color.a;
                return f => { Color c = target.color; c.a = DOTween.Lerp(start, endValue, f); target.color = c; };
            });
        }

        // Kills the tweens on this component, its GameObject or its Transform; returns how many.
        public static int DOKill(this Component target, bool complete = false)
        {
            // Unlike DOTween, whose DOKill kills only tweens that target this exact component,
            // this stub also kills the tweens on its GameObject and its Transform.
            var mine = DOTween.Active.Where(t => t.target == (object)target || t.target == (object)target.gameObject || t.target == (object)target.transform).ToList();
            foreach (Tween t in mine)
                t.Kill(complete);
            return mine.Count;
        }

        static float Snap(float v, bool snapping) { return snapping ? (float)Math.Round(v) : v; }

        // Fast: the shortest way to endValue on each axis. WorldAxisAdd: endValue is added to the start angles.
        static Action<float> Rotation(Vector3 start, Vector3 endValue, RotateMode mode, Action<Vector3> set)
        {
            // WorldAxisAdd here adds the Euler angles to the start angles, instead of composing
            // the rotation about world axes as DOTween does. Fast takes each axis separately, by
            // its shortest angle within ±180 degrees.
            Vector3 delta = mode == RotateMode.WorldAxisAdd ? endValue : new Vector3(Shortest(endValue.x - start.x), Shortest(endValue.y - start.y), Shortest(endValue.z - start.z));
            Vector3 end = mode == RotateMode.WorldAxisAdd ? start + endValue : endValue;
            return f => set(f >= 1 ? end : start + delta * f);
        }

        static float Shortest(float d)
        {
            d %= 360;
            return d > 180 ? d - 360 : d < -180 ? d + 360 : d;
        }
    }
}
