// Stand-in for android.webkit.WebView: the stand-in device has no web engine; the view keeps the address it loads (and an asset page's title).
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
        /// <summary>The loaded page's title: an app asset's &lt;title&gt; (file:///android_asset/...), else the address.</summary>
        public string Title { get; private set; }

        public void LoadUrl(string url)
        {
            Url = Title = url;
            const string assets = "file:///android_asset/";
            if (!url.StartsWith(assets)) return;
            try { using (var page = new System.IO.StreamReader(Context.Assets.Open(url.Substring(assets.Length)))) Title = System.Text.RegularExpressions.Regex.Match(page.ReadToEnd(), "<title>(.*?)</title>").Groups[1].Value; }
            catch (Java.IO.FileNotFoundException) { Title = "Web page not available"; }
        }
    }
}
