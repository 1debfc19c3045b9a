// Stand-in for Xamarin.Auth's Resource designer: the ids the app's Resource.UpdateIdValues() sets at start-up.
namespace Xamarin.Auth
{
    public partial class Resource
    {
        public partial class Animation
        {
            public static int slide_in_right, slide_out_left;
        }

        public partial class Drawable
        {
            public static int ic_arrow_back;
        }

        public partial class Id
        {
            public static int webview;
        }

        public partial class Layout
        {
            public static int activity_webview;
        }

        public partial class String
        {
            public static int ApplicationName, Hello, library_name, title_activity_webview;
        }
    }
}
