/*
 * View helpers for padding, parent removal and positioning. The padding overloads all end in the
 * platform's four-value SetPadding. The center helpers convert between a center point and the
 * top-left X/Y using half the view's width and height.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Java.Interop;
using System;

namespace Android.Views
{
    /// <summary>
    /// android.view.View extensions
    /// </summary>
    public static class ViewExtensions
    {
        public static void AddPadding(this View view, int left, int top, int right, int bottom)
        {
            // Adds to the current values instead of replacing them, so repeated calls accumulate:
            // a top of 10 plus 24 twice gives 58.
            view.SetPadding(view.PaddingLeft + left, view.PaddingTop + top, view.PaddingRight + right, view.PaddingBottom + bottom);
        }

        public static void SetPadding(this View view, int horizontal, int vertical)
        {
            view.SetPadding(horizontal, vertical, horizontal, vertical);
        }

        public static void SetPadding(this View view, int padding)
        {
            view.SetPadding(padding, padding, padding, padding);
        }

        public static void UpdateTopPaddingBelowStatusBar(this View view, Context context)
        {
            BuildVersionCodes version = Build.VERSION.SdkInt;

            // Below API 21 nothing changes. From 21 on, the top padding grows by the status bar
            // height on every call.
            if (version >= BuildVersionCodes.Lollipop)
            {
                // if API level is 21 or higher:

                view.AddPadding(left: 0, top: context.GetStatusBarHeight(), right: 0, bottom: 0);
            }
        }

        public static void RemoveFromParent(this View view)
        {
            var viewGroup = view.Parent as ViewGroup;

            if (viewGroup != null)
            {
                viewGroup.RemoveView(view);
            }
        }

        public static int IndexInParent(this View view)
        {
            var viewGroup = view.Parent as ViewGroup;

            // A view whose parent is not a ViewGroup has no index, so this throws.
            if (viewGroup != null)
            {
                return viewGroup.IndexOfChild(view);
            }
            else throw new Exception("cannot find Index");
        }

        public static void SetCenter(this View view, PointF point)
        {
            // Offsets by half the size: a view 100 wide centered at x 300 gets X 250. Before
            // layout the width and height are 0, so the corner lands exactly on the point.
            view.SetX(point.X - (view.Width / 2f));
            view.SetY(point.Y - (view.Height / 2f));
        }

        public static void SetCenter(this View view, float x, float y)
        {
            view.SetX(x - (view.Width / 2f));
            view.SetY(y - (view.Height / 2f));
        }

        public static PointF GetCenter(this View view)
        {
            return new PointF(view.GetCenterX(), view.GetCenterY());
        }

        public static float GetCenterX(this View view)
        {
            return view.GetX() + (view.Width / 2f);
        }

        public static float GetCenterY(this View view)
        {
            return view.GetY() + (view.Height / 2f);
        }
    }
}
