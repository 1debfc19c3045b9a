// Stand-in for android.view.animation: no frames are drawn; a started animation applies its first step, then its
// last one once its duration has passed on the UI thread, and raises its start and end events around them.
using System;
using Android.OS;

namespace Android.Views.Animations
{
    public enum Dimension { Absolute = 0, RelativeToSelf = 1, RelativeToParent = 2 }

    public class Transformation : Java.Lang.Object
    {
        public float Alpha { get; set; } = 1f;
        public void Clear() { Alpha = 1f; }
    }

    public abstract class Animation : Java.Lang.Object
    {
        int _run;

        public long Duration { get; set; }
        public bool FillAfter { get; set; }

        public event EventHandler<AnimationStartEventArgs> AnimationStart;
        public event EventHandler<AnimationEndEventArgs> AnimationEnd;

        protected virtual void ApplyTransformation(float interpolatedTime, Transformation t) { }
        public virtual bool WillChangeBounds() => true;
        public virtual void Initialize(int width, int height, int parentWidth, int parentHeight) { }

        /// <summary>
        /// The Transformation that each step fills is discarded and FillAfter is never read, so the
        /// view's Alpha does not change, unlike Android, which draws the view with the animated
        /// alpha.
        /// </summary>
        internal void Run(View view)
        {
            var run = ++_run;
            var handler = new Handler(Looper.MainLooper);
            handler.Post(() =>
            {
                if (run != _run) return;
                Initialize(view.Width, view.Height, (view.Parent as View)?.Width ?? view.Width, (view.Parent as View)?.Height ?? view.Height);
                AnimationStart?.Invoke(this, new AnimationStartEventArgs(this));
                ApplyTransformation(0f, new Transformation());
                handler.PostDelayed(() =>
                {
                    if (run != _run) return;
                    ApplyTransformation(1f, new Transformation());
                    AnimationEnd?.Invoke(this, new AnimationEndEventArgs(this));
                }, Duration);
            });
        }

        public class AnimationStartEventArgs : EventArgs
        {
            public AnimationStartEventArgs(Animation animation) { Animation = animation; }
            public Animation Animation { get; }
        }

        public class AnimationEndEventArgs : EventArgs
        {
            public AnimationEndEventArgs(Animation animation) { Animation = animation; }
            public Animation Animation { get; }
        }
    }

    public class AlphaAnimation : Animation
    {
        readonly float _from, _to;
        public AlphaAnimation(float fromAlpha, float toAlpha) { _from = fromAlpha; _to = toAlpha; }
        protected override void ApplyTransformation(float interpolatedTime, Transformation t) { t.Alpha = _from + (_to - _from) * interpolatedTime; }
        public override bool WillChangeBounds() => false;
    }

    public class TranslateAnimation : Animation
    {
        /// <summary>
        /// The deltas are ignored, so this animation changes nothing on the view; the same holds
        /// for ScaleAnimation.
        /// </summary>
        public TranslateAnimation(float fromXDelta, float toXDelta, float fromYDelta, float toYDelta) { }
    }

    public class ScaleAnimation : Animation
    {
        public ScaleAnimation(float fromX, float toX, float fromY, float toY, Dimension pivotXType, float pivotXValue, Dimension pivotYType, float pivotYValue) { }
    }
}
