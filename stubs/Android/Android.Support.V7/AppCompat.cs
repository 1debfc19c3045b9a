// Stand-in for Xamarin.Android.Support.v7.AppCompat: AppCompatActivity and the AppCompat widgets are the plain ones.
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Android.Support.V7.App
{
    /// <summary>
    /// Empty here. The real class adds the support action bar and AppCompat theming.
    /// </summary>
    public class AppCompatActivity : Android.App.Activity
    {
    }
}

namespace Android.Support.V7.Widget
{
    public class AppCompatAutoCompleteTextView : AutoCompleteTextView
    {
        public AppCompatAutoCompleteTextView(Context context) : base(context) { }
        public AppCompatAutoCompleteTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public AppCompatAutoCompleteTextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
    }

    public class AppCompatImageView : ImageView
    {
        public AppCompatImageView(Context context) : base(context) { }
        public AppCompatImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public AppCompatImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
    }
}
