/*
 * Gives a LinearLayout x and y positions measured as fractions of the screen, exported to Java as
 * getter/setter pairs so an Android property animator can drive them by name. Each accessor gets
 * the window manager from the view's context and reads the default display's pixel size. It then
 * converts between pixels and fraction. Nothing is cached, so every call reads the current display
 * size.
 */
using System;

using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Graphics;
using Context = Android.Content.Context;

namespace TordaRix.Droid.UI
{
    // my code with javaObject to fix error from api level 23 https://stackoverflow.com/questions/46689412/xamarin-unable-to-pass-object-properly-to-javaobject-c-sharp-side
    public class SlidingLinearLayout : LinearLayout
    {
        public SlidingLinearLayout(Context context) : base(context)
        {
            Initialize();
        }

        public SlidingLinearLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public SlidingLinearLayout(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        void Initialize()
        {

        }
        /// <summary>
        /// The Export attribute publishes this method to Java under this exact name, and animators
        /// find the "xFraction" property through the get/set prefix, so renaming it stops the
        /// animation.
        /// </summary>
        [Java.Interop.Export]
        public float getXFraction()
        {
            // The exception occurs when the activity is backgrounded and the manager has been disposed.
            try
            {
                var manager = Context.GetSystemService("window").JavaCast<IWindowManager>();
                var display = new DisplayMetrics();
                manager.DefaultDisplay.GetMetrics(display);
                var width = display.WidthPixels;
                // GetX() is a float, so the division is fractional: x 540 on a 1080-pixel width
                // gives 0.5, and the zero check avoids an infinite or NaN result.
                return width == 0 ? 0 : GetX() / width;
            }
            catch (System.ObjectDisposedException e)
            {
                // Logs the error and reports 0 instead of letting it escape through the Java
                // callback.
                Android.Util.Log.Debug("Disposed", e.ToString());
                return 0;
            }
        }
        [Java.Interop.Export]
        public void setXFraction(float xFraction)
        {
            try
            {
                var manager = Context.GetSystemService("window").JavaCast<IWindowManager>();
                var display = new DisplayMetrics();
                manager.DefaultDisplay.GetMetrics(display);
                var width = display.WidthPixels;
                // A fraction of -1 on a 1080-pixel width sets x to -1080, which places the view
                // one screen width to the left.
                SetX(width > 0 ? xFraction * width : 0);
            }
            catch (System.ObjectDisposedException e)
            {
                Android.Util.Log.Debug("Disposed", e.ToString());
            }
        }

        [Java.Interop.Export]
        public float getYFraction()
        {
            var manager = Context.GetSystemService("window").JavaCast<IWindowManager>();
            var display = new DisplayMetrics();
            manager.DefaultDisplay.GetMetrics(display);
            var height = display.HeightPixels;
            // GetY() is measured within the parent, but it is divided by the whole display height.
            return height == 0 ? 0 : GetY() / height;
        }

        [Java.Interop.Export]
        public void setYFraction(float yFraction)
        {
            var manager = Context.GetSystemService("window").JavaCast<IWindowManager>();
            var display = new DisplayMetrics();
            manager.DefaultDisplay.GetMetrics(display);
            var height = display.HeightPixels;
            SetY(height > 0 ? yFraction * height : 0);
        }




    }
}
