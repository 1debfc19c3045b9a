// Stand-in for the smaller android.view types the code uses: keys, the window manager and display, menu items,
// soft-input modes and ContextThemeWrapper.
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public enum Keycode { Back = 4, Enter = 66, Del = 67 }

    public enum KeyEventActions { Down = 0, Up = 1 }

    public class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code) { Action = action; KeyCode = code; }
        public KeyEventActions Action { get; }
        public Keycode KeyCode { get; }
    }

    [System.Flags]
    public enum SoftInput { StateUnspecified = 0, StateHidden = 2, StateAlwaysHidden = 3, StateVisible = 4, AdjustResize = 16, AdjustPan = 32, AdjustNothing = 48 }

    public interface IWindowManager : IJavaObject
    {
        Display DefaultDisplay { get; }
    }

    sealed class WindowManager : Java.Lang.Object, IWindowManager
    {
        internal static readonly WindowManager Instance = new WindowManager();
        public Display DefaultDisplay { get; } = new Display();
    }

    public class Display : Java.Lang.Object
    {
        public void GetMetrics(DisplayMetrics outMetrics) { outMetrics.SetTo(Android.Content.Res.Resources.Instance.DisplayMetrics); }
    }

    public interface IMenuItem : IJavaObject
    {
        int ItemId { get; }
        Drawable Icon { get; }
        IMenuItem SetIcon(Drawable icon);
    }

    public class ContextThemeWrapper : ContextWrapper
    {
        public ContextThemeWrapper() : base(null) { }
        /// <summary>
        /// The theme id is ignored in this stub, while Android's ContextThemeWrapper applies that
        /// theme to the wrapped context.
        /// </summary>
        public ContextThemeWrapper(Context @base, int themeResId) : base(@base) { }
    }
}

namespace Android.Views
{
    /// <summary>A window: the root of an activity's or dialog's views (id android:id/content).</summary>
    public class Window : Java.Lang.Object
    {
        internal Window(Context context) { Content = new Android.Widget.FrameLayout(context) { Id = Android.Resource.Id.Content }; }
        internal ViewGroup Content { get; }
        public View DecorView => Content;
    }
}

namespace Android.Views
{
    public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3 }

    /// <summary>A touch at a point of a view (its own coordinates).</summary>
    public class MotionEvent : Java.Lang.Object
    {
        MotionEvent(MotionEventActions action, float x, float y) { Action = action; _x = x; _y = y; }
        readonly float _x, _y;
        public MotionEventActions Action { get; }
        public float GetX() => _x;
        public float GetY() => _y;
        /// <summary>
        /// Only the action and point are kept in this stub; downTime, eventTime and metaState are
        /// dropped, while Android's MotionEvent keeps them.
        /// </summary>
        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState) => new MotionEvent(action, x, y);
    }
}
