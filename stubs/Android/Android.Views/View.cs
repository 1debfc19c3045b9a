// Stand-in for android.view.View: the view tree without measuring or drawing. A view keeps its id, state, text,
// image and listeners; sizes come from its layout params (or its parent's, then the screen's); events are raised
// by PerformClick and the like, which the stand-in device calls on the UI thread.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views.Animations;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    public enum MeasureSpecMode { Unspecified = 0, Exactly = 0x40000000, AtMost = unchecked((int)0x80000000) }

    public interface IViewParent : IJavaObject { }

    public class View : Java.Lang.Object
    {
        static int _nextGeneratedId = 1;

        public View(Context context) : this(context, null) { }
        public View(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }
        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0) { }

        public View(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
        {
            Context = context;
            if (attrs is XmlAttributeSet a)
            {
                if (a["id"] != null) Id = Resources.RefId(a["id"]);
                if (a["tag"] != null) Tag = Resources.Resolve(a["tag"]);
                if (a["visibility"] != null) Visibility = a["visibility"] == "gone" ? ViewStates.Gone : a["visibility"] == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
                if (a["enabled"] != null) Enabled = a["enabled"] == "true";
                if (a["alpha"] != null) Alpha = float.Parse(a["alpha"], System.Globalization.CultureInfo.InvariantCulture);
                if (a["background"] is string background)
                    Background = background.StartsWith("#") ? new ColorDrawable(Color.ParseColor(background)) : Resources.GetDrawable(Resources.RefId(background));
            }
        }

        /// <summary>
        /// The counter counts up from 1 without synchronisation and never wraps, whereas Android
        /// uses an atomic counter that goes back to 1 before reaching the range of generated
        /// resource ids.
        /// </summary>
        public static int GenerateViewId() => _nextGeneratedId++;

        public Context Context { get; }
        public Resources Resources => Context.Resources;
        public virtual int Id { get; set; } = -1;
        public IViewParent Parent { get; internal set; }
        public virtual ViewGroup.LayoutParams LayoutParameters { get; set; }
        public virtual ViewStates Visibility { get; set; }
        public virtual bool Enabled { get; set; } = true;
        public virtual bool Selected { get; set; }
        public Java.Lang.Object Tag { get; set; }
        public float Alpha { get; set; } = 1f;
        public float ScaleX { get; set; } = 1f;
        public float TranslationX { get; set; }
        public float TranslationY { get; set; }
        public float Rotation { get; set; }
        public Drawable Background { get; set; }
        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }
        public Android.Views.Animations.Animation Animation { get; private set; }
        /// <summary>
        /// A new main-thread Handler is returned even for a detached view, where Android returns
        /// null.
        /// </summary>
        public Handler Handler => new Handler(Looper.MainLooper);

        /// <summary>The window token of an attached view: the stand-in has one window, so any view has it.</summary>
        public IBinder WindowToken { get; } = new Binder();

        /// <summary>The measured size: OnMeasure gets the layout params' size, else the parent's, else the screen's, exactly.</summary>
        public int Width { get { Measure(); return MeasuredWidth; } }
        public int Height { get { Measure(); return MeasuredHeight; } }
        public int MeasuredWidth { get; private set; }
        public int MeasuredHeight { get; private set; }
        /// <summary>
        /// Only a positive layout-param size is used, so match_parent and wrap_content both take
        /// the parent's size, or the screen's for a view without a parent. For example, a
        /// wrap_content TextView in a 1080-pixel-wide parent is 1080 wide, unlike Android, which
        /// sizes it to its content.
        /// </summary>
        int Size(int? own, Func<View, int> parent, int screen) => own > 0 ? own.Value : Parent is View p ? parent(p) : screen;

        void Measure()
        {
            OnMeasure(MeasureSpec.MakeMeasureSpec(Size(LayoutParameters?.Width, p => p.Width, Resources.DisplayMetrics.WidthPixels), MeasureSpecMode.Exactly),
                MeasureSpec.MakeMeasureSpec(Size(LayoutParameters?.Height, p => p.Height, Resources.DisplayMetrics.HeightPixels), MeasureSpecMode.Exactly));
        }

        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            SetMeasuredDimension(MeasureSpec.GetSize(widthMeasureSpec), MeasureSpec.GetSize(heightMeasureSpec));
        }

        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight) { MeasuredWidth = measuredWidth; MeasuredHeight = measuredHeight; }

        public static class MeasureSpec
        {
            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & 0x3fffffff) | (int)mode;
            public static int GetSize(int measureSpec) => measureSpec & 0x3fffffff;
        }
        /// <summary>
        /// Left and Top are always 0, whereas Android gives the view's position within its parent.
        /// </summary>
        public int Left => 0;
        public int Top => 0;
        public int Right => Width;
        public int Bottom => Height;
        public float GetX() => Left + TranslationX;
        public float GetY() => Top + TranslationY;
        public void SetX(float x) { TranslationX = x - Left; }
        public void SetY(float y) { TranslationY = y - Top; }

        /// <summary>True when this view and all its parents are visible.</summary>
        public bool IsShown => Visibility == ViewStates.Visible && (Parent == null || Parent is View p && p.IsShown);

        public bool IsFocused => Context is Android.App.Activity a && a.CurrentFocus == this;
        public bool HasFocus => IsFocused;

        /// <summary>
        /// Focus is taken and true is returned even for a hidden or disabled view, unlike Android,
        /// which returns false for a view that cannot take focus.
        /// </summary>
        public bool RequestFocus()
        {
            if (Context is Android.App.Activity a && a.CurrentFocus != this)
            {
                var old = a.CurrentFocus;
                a.CurrentFocus = this;
                old?.FocusChange?.Invoke(old, new FocusChangeEventArgs(false));
                FocusChange?.Invoke(this, new FocusChangeEventArgs(true));
            }
            return true;
        }

        public void ClearFocus()
        {
            if (Context is Android.App.Activity a && a.CurrentFocus == this)
            {
                a.CurrentFocus = null;
                FocusChange?.Invoke(this, new FocusChangeEventArgs(false));
            }
        }

        public void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom;
        }

        public void SetBackgroundResource(int resid) { Background = resid == 0 ? null : Resources.GetDrawable(resid); }

        public virtual View FindViewById(int id) => id == Id ? this : null;
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);
        public virtual View FindViewWithTag(Java.Lang.Object tag) => tag != null && tag.Equals(Tag) ? this : null;

        public event EventHandler Click;
        public event EventHandler<LongClickEventArgs> LongClick;
        public event EventHandler<KeyEventArgs> KeyPress;
        public event EventHandler<FocusChangeEventArgs> FocusChange;

        public virtual bool PerformClick()
        {
            // A disabled view does not click here, whereas Android's performClick calls the click
            // listener whether or not the view is enabled.
            if (!Enabled || Click == null) return false;
            Click?.Invoke(this, EventArgs.Empty);
            return true;
        }

        public virtual bool PerformLongClick()
        {
            if (!Enabled || LongClick == null) return false;
            var args = new LongClickEventArgs(true);
            LongClick(this, args);
            return args.Handled;
        }

        /// <summary>Delivers a touch: a Touch handler takes it, else OnTouchEvent.</summary>
        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            if (Enabled && Touch != null)
            {
                var args = new TouchEventArgs(true, e);
                Touch(this, args);
                if (args.Handled) return true;
            }
            return OnTouchEvent(e);
        }

        /// <summary>A clickable view clicks when the touch ends.</summary>
        public virtual bool OnTouchEvent(MotionEvent e)
        {
            // A disabled view with a click handler returns false here, whereas Android's
            // onTouchEvent still consumes touches on a disabled clickable view. Clickability also
            // comes only from a Click handler, not from the clickable attribute.
            if (!Enabled || Click == null) return false;
            if (e.Action == MotionEventActions.Up) PerformClick();
            return true;
        }

        public event EventHandler<TouchEventArgs> Touch;

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; }
            public bool Handled { get; set; }
            public MotionEvent Event { get; }
        }

        public virtual bool DispatchKeyEvent(KeyEvent e)
        {
            // Enabled is not checked and an unhandled key is not passed on to OnKeyDown, unlike
            // Android.
            if (KeyPress == null) return false;
            var args = new KeyEventArgs(true, e.KeyCode, e);
            KeyPress(this, args);
            return args.Handled;
        }

        public bool Post(Action action) => Handler.Post(action);
        public bool Post(Java.Lang.IRunnable action) => Handler.Post(action);
        public bool PostDelayed(Action action, long delayMillis) => Handler.PostDelayed(action, delayMillis);

        public void StartAnimation(Android.Views.Animations.Animation animation)
        {
            Animation = animation;
            animation.Run(this);
        }

        public virtual void RequestLayout() { }
        public virtual void ForceLayout() { }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled) { Handled = handled; }
            public bool Handled { get; set; }
        }

        public class KeyEventArgs : EventArgs
        {
            public KeyEventArgs(bool handled, Keycode keyCode, KeyEvent e) { Handled = handled; KeyCode = keyCode; Event = e; }
            public bool Handled { get; set; }
            public Keycode KeyCode { get; }
            public KeyEvent Event { get; }
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; }
            public bool HasFocus { get; }
        }
    }
}
