// Stand-in for the generated Resource designers of the Android libraries the app's Resource.UpdateIdValues() names
// (Xamarin.Forms.Platform.Android, PCLCrypto, StickyListHeaders): their ids, set by the app at start-up.
namespace Xamarin.Forms.Platform.Android
{
    public partial class Resource
    {
        public partial class Attribute
        {
            public static int actionBarSize;
        }
    }
}

namespace PCLCrypto
{
    public partial class Resource
    {
        public partial class String
        {
            public static int ApplicationName;
            public static int Hello;
        }
    }
}

namespace com.refractored.components.stickylistheaders
{
    public partial class Resource
    {
        public partial class String
        {
            public static int ApplicationName;
            public static int Hello;
        }
    }
}
