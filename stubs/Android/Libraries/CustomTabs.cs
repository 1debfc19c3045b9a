// Stand-in for Custom Tabs (Android.Support.CustomTabs and Xamarin.Auth's CustomTabActivityHelper): the stand-in
// device has no browser with a custom tabs service, so binding finds none.
using Android.App;

namespace Android.Support.CustomTabs
{
    public class CustomTabsIntent : Java.Lang.Object
    {
    }
}

namespace Android.Support.CustomTabs.Chromium.SharedUtilities
{
    public class CustomTabActivityHelper : Java.Lang.Object
    {
        /// <summary>Binds to the browser's custom tabs service: false, there is none on the stand-in device.</summary>
        public bool BindCustomTabsService(Activity activity) => false;

        public void UnbindCustomTabsService(Activity activity) { }
    }
}
