// Stand-in for android.webkit.WebView: the stand-in device has no web engine; the view keeps the address it loads.
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Webkit
{
    public class WebView : ViewGroup
    {
        public WebView(Context context) : base(context) { }
        public WebView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public WebView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        /// <summary>The address loaded last.</summary>
        public string Url { get; private set; }
        public void LoadUrl(string url) { Url = url; }
    }
}
