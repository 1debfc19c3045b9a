// Stand-in for android.text.util (the code imports the namespace): Linkify's mask values.
namespace Android.Text.Util
{
    [System.Flags]
    public enum MatchOptions { WebUrls = 1, EmailAddresses = 2, PhoneNumbers = 4, All = 15 }
}
