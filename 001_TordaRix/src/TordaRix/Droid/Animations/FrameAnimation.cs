/*
 * Animates a view's position and layout size by linear interpolation between optional start and
 * end values. Each axis (X, Y, width, height) is animated only when at least one side of its
 * From/To pair is set. A missing side is filled from the view's current state on the first frame
 * by InitValues. ApplyTransformation writes the interpolated values straight onto the view and its
 * LayoutParameters, then requests a layout, so the view needs LayoutParameters when width or
 * height is animated.
 */
using Android.Views;
using Android.Views.Animations;
using System;
using System.Collections.Generic;

namespace TordaRix.Droid.Animations
{
    public class FrameAnimation : Animation
    {
        private View _view;
        public View View
        {
            get
            {
                return _view;
            }

            set
            {
                _view = value;
            }
        }

        public int? FromHeight { get; set; }

        public int? ToHeight { get; set; }

        /// <summary>
        /// Total change over the animation, with an unset side counted as 0. Example: FromHeight
        /// 100 and ToHeight 300 give 200, so at interpolatedTime 0.5 the height is 100 + 200 * 0.5
        /// = 200.
        /// </summary>
        int PerHeight => (ToHeight ?? 0) - (FromHeight ?? 0);

        public int? FromWidth { get; set; }

        public int? ToWidth { get; set; }

        int PerWidth => (ToWidth ?? 0) - (FromWidth ?? 0);

        public float? FromX { get; set; }

        public float? ToX { get; set; }

        float PerX => (ToX ?? 0) - (FromX ?? 0);

        public float? FromY { get; set; }

        public float? ToY { get; set; }

        float PerY => (ToY ?? 0) - (FromY ?? 0);

        public FrameAnimation(View view)
        {
            View = view;
        }

        /// <summary>
        /// For each pair with exactly one side set, copies the view's current value into the other
        /// side. A missing From starts the animation from where the view is, and a missing To
        /// returns it there. Pairs with both sides or neither side set are left unchanged.
        /// </summary>
        public void InitValues()
        {
            if (!FromX.HasValue && ToX.HasValue)
            {
                FromX = View.GetX();
            }
            else if (!ToX.HasValue && FromX.HasValue)
            {
                ToX = View.GetX();
            }

            if (!FromY.HasValue && ToY.HasValue)
            {
                FromY = View.GetY();
            }
            else if (!ToY.HasValue && FromY.HasValue)
            {
                ToY = View.GetY();
            }

            if (!FromWidth.HasValue && ToWidth.HasValue)
            {
                FromWidth = View.Width;
            }
            else if (!ToWidth.HasValue && FromWidth.HasValue)
            {
                ToWidth = View.Width;
            }

            if (!FromHeight.HasValue && ToHeight.HasValue)
            {
                FromHeight = View.Height;
            }
            else if (!ToHeight.HasValue && FromHeight.HasValue)
            {
                ToHeight = View.Height;
            }
        }

        protected override void ApplyTransformation(float interpolatedTime, Transformation t)
        {
            // A time below 0.01 is treated as the first frame, so missing sides are captured just
            // before movement starts. Later calls find every used pair complete and change
            // nothing.
            if (Math.Abs(interpolatedTime) < 0.01)
            {
                this.InitValues();
            }

            if (FromX.HasValue || ToX.HasValue)
            {
                View.SetX(FromX.GetValueOrDefault() + PerX * interpolatedTime);
            }

            if (FromY.HasValue || ToY.HasValue)
            {
                View.SetY(FromY.GetValueOrDefault() + PerY * interpolatedTime);
            }

            if (FromWidth.HasValue || ToWidth.HasValue)
            {
                // The cast truncates toward zero, e.g. 100 + 200 * 0.333 = 166.6 becomes 166.
                View.LayoutParameters.Width = (int)(FromWidth.GetValueOrDefault() + PerWidth * interpolatedTime);
            }

            if (FromHeight.HasValue || ToHeight.HasValue)
            {
                View.LayoutParameters.Height = (int)(FromHeight.GetValueOrDefault() + PerHeight * interpolatedTime);
            }

            View.RequestLayout();
        }

        /// <summary>
        /// Reports changing bounds because size and position are rewritten on every frame.
        /// </summary>
        public override bool WillChangeBounds()
        {
            return true;
        }
    }
}
