// Stand-in for android.widget.Toast: a shown toast is recorded in Toast.Shown (for the stand-in device), its text in
// a TextView with the id android:id/message.
using System.Collections.Generic;
using Android.Content;
using Android.Views;

namespace Android.Widget
{
    public enum ToastLength { Short = 0, Long = 1 }

    public class Toast : Java.Lang.Object
    {
        static readonly List<Toast> Toasts = new List<Toast>();

        public Toast(Context context) { Context = context; View = new TextView(context) { Id = Android.Resource.Id.Message }; }

        /// <summary>The toasts shown so far, oldest first (stand-in: read by the device).</summary>
        public static IReadOnlyList<Toast> Shown => Toasts;

        public Context Context { get; }
        public View View { get; set; }
        public ToastLength Duration { get; set; }

        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            var toast = new Toast(context) { Duration = duration };
            toast.SetText(text);
            return toast;
        }

        public static Toast MakeText(Context context, int resId, ToastLength duration) => MakeText(context, context.GetString(resId), duration);
        public static Toast MakeText(Context context, Java.Lang.ICharSequence text, ToastLength duration) => MakeText(context, text?.ToString(), duration);

        public void SetText(string text) { ((TextView)View.FindViewById(Android.Resource.Id.Message)).Text = text; }
        public void SetText(int resId) { SetText(Context.GetString(resId)); }
        public void Show() { lock (Toasts) Toasts.Add(this); }
    }
}
