/*
 * Two layouts, one a FrameLayout and one a RelativeLayout, expose their X and Y position as
 * fractions of the display's width and height through Java-exported getter and setter pairs. Each
 * of these calls reads the display metrics from the window manager again, so the fraction is
 * relative to the screen size at the moment of the call. Setters map a fraction to pixels and
 * getters map pixels back to a fraction. A display size of zero gives 0. The RelativeLayout's X
 * pair also catches ObjectDisposedException, logging it and returning 0 or leaving the position
 * unchanged.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Interop;

namespace TordaRix.Droid.UI
{
    public class SlidingFrameLayout : FrameLayout
    {
        public SlidingFrameLayout(Context context) : base(context) { Initialize(); }
        public SlidingFrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { Initialize(); }
        public SlidingFrameLayout(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { Initialize(); }

        private void Initialize()
        {
        }

        /// <summary>
        /// Export makes this method callable from Java under the name getXFraction, paired with
        /// setXFraction, so Java code can read and write the value by name.
        /// </summary>
        [ExportAttribute]
        public float getXFraction()
        {
            IWindowManager wm = Context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
            var size = new DisplayMetrics();
            wm.DefaultDisplay.GetMetrics(size);
            var width = size.WidthPixels;
            // Example: on a 1080-pixel-wide display at X 540 the result is 0.5; a reported width
            // of 0 returns 0 instead of dividing by zero.
            return width == 0 ? 0f : this.GetX() / width;
        }

        [ExportAttribute]
        public void setXFraction(float xFraction)
        {
            IWindowManager wm = Context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
            var size = new DisplayMetrics();
            wm.DefaultDisplay.GetMetrics(size);
            var width = size.WidthPixels;
            
            // Example: xFraction 0.5 on 1080 pixels sets X to 540, and -1 moves the layout one
            // full screen width to the left; with no width, X becomes 0.
            this.SetX((width > 0) ? (xFraction * width) : 0f);
        }


        [ExportAttribute]
        public float getYFraction()
        {
            IWindowManager wm = Context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
            var size = new DisplayMetrics();
            wm.DefaultDisplay.GetMetrics(size);
            var height = size.HeightPixels;

            return height == 0 ? 0f : this.GetY() / height;
        }

        [ExportAttribute]
        public void setYFraction(float yFraction)
        {
            IWindowManager wm = Context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
            var size = new DisplayMetrics();
            wm.DefaultDisplay.GetMetrics(size);
            var height = size.HeightPixels;

            // The same mapping on height: yFraction 0.25 on a 1920-pixel-tall display sets Y to
            // 480.
            this.SetY((height > 0) ? (yFraction * height) : 0f);
        }
    }
    public class SlidingRelativeLayout : RelativeLayout
    {
        public SlidingRelativeLayout(Context context) : base(context) { Initialize(); }
        public SlidingRelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { Initialize(); }
        public SlidingRelativeLayout(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { Initialize(); }

        private void Initialize()
        {
        }

        [ExportAttribute]
        public float getXFraction()
        {
            try
            {
                IWindowManager wm = Context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
                var size = new DisplayMetrics();
                wm.DefaultDisplay.GetMetrics(size);
                var width = size.WidthPixels;
                return width == 0 ? 0f : this.GetX() / width;
            }
            catch (ObjectDisposedException ex)
            {
                // A disposed view or context ends up here, and the getter still returns 0 so the
                // caller gets a value.
                Log.Debug("Disposed", ex.ToString());
                return 0f;
            }
        }

        [ExportAttribute]
        public void setXFraction(float xFraction)
        {
            try
            {
                IWindowManager wm = Context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
                var size = new DisplayMetrics();
                wm.DefaultDisplay.GetMetrics(size);
                var width = size.WidthPixels;

                this.SetX((width > 0) ? (xFraction * width) : 0f);
            }
            catch (ObjectDisposedException ex)
            {
                // As in the getter, a disposed object is only logged, and the position stays as it
                // was.
                Log.Debug("Disposed", ex.ToString());
            }
        }


        [ExportAttribute]
        public float getYFraction()
        {
            IWindowManager wm = Context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
            var size = new DisplayMetrics();
            wm.DefaultDisplay.GetMetrics(size);
            var height = size.HeightPixels;

            return height == 0 ? 0f : this.GetY() / height;
        }

        [ExportAttribute]
        public void setYFraction(float yFraction)
        {
            IWindowManager wm = Context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
            var size = new DisplayMetrics();
            wm.DefaultDisplay.GetMetrics(size);
            var height = size.HeightPixels;

            this.SetY((height > 0) ? (yFraction * height) : 0f);
        }
    }
}
