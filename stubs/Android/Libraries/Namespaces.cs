// Stand-in for namespaces the code imports without using their members (Org.Json, Android.Text.Method, Android.Media):
// one real type of each, so that the imports resolve.
namespace Org.Json
{
    public class JSONException : Java.Lang.Exception
    {
        public JSONException(string message) : base(message) { }
    }
}

namespace Android.Text.Method
{
    public interface IMovementMethod : Android.Runtime.IJavaObject { }
}

namespace Android.Media
{
    public static class ExifInterface
    {
    }
}
