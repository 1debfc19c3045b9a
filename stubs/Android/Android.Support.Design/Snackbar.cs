// Stand-in for Xamarin.Android.Support.Design's Snackbar: shown, its view (text snackbar_text, button snackbar_action)
// is added at the bottom of the window's content until its time is up, its action is tapped or it is dismissed.
using System;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.Support.Design.Widget
{
    public class Snackbar : Java.Lang.Object
    {
        public const int LengthIndefinite = -2;
        public const int LengthShort = -1;

        readonly ViewGroup _parent;
        readonly Button _action;

        Snackbar(Android.Views.View view, string text, int duration)
        {
            // Climbs to the topmost ViewGroup. The library's Snackbar stops at the first
            // CoordinatorLayout, or at the window's content FrameLayout.
            var parent = view;
            while (parent.Parent is ViewGroup group) parent = group;
            _parent = parent as ViewGroup ?? throw new Java.Lang.IllegalArgumentException("No suitable parent found from the given view. Please provide a valid view.");
            Duration = duration;
            var layout = new LinearLayout(view.Context);
            layout.AddView(new TextView(view.Context) { Id = Id("snackbar_text"), Text = text });
            _action = new Button(view.Context) { Id = Id("snackbar_action"), Visibility = ViewStates.Gone };
            layout.AddView(_action);
            View = layout;
        }

        int Id(string name) => _parent.Resources.GetIdentifier(name, "id", _parent.Context.PackageName);

        public Android.Views.View View { get; }
        public int Duration { get; set; }
        public bool IsShown => View.Parent != null;

        public static Snackbar Make(Android.Views.View view, string text, int duration) => new Snackbar(view, text, duration);
        public static Snackbar Make(Android.Views.View view, int resId, int duration) => new Snackbar(view, view.Resources.GetString(resId), duration);

        public Snackbar SetAction(string text, Action<Android.Views.View> listener)
        {
            _action.Text = text;
            _action.Visibility = ViewStates.Visible;
            _action.Click += (s, e) => { listener?.Invoke(_action); Dismiss(); };
            return this;
        }

        public Snackbar SetAction(int resId, Action<Android.Views.View> listener) => SetAction(View.Resources.GetString(resId), listener);

        public void Show()
        {
            if (IsShown) return;
            _parent.AddView(View);
            if (Duration != LengthIndefinite) new Handler(Looper.MainLooper).PostDelayed(Dismiss, Duration == LengthShort ? 1500 : 2750);
        }

        public void Dismiss() { (View.Parent as ViewGroup)?.RemoveView(View); }
    }
}
