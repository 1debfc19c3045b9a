using Android.App;
using Android.Content;
using Android.Gms.Common;
using Android.Runtime;

namespace TordaRix.Droid
{
    /// <summary>
    /// Google Play services helpers.
    /// </summary>
    public static class GooglePlayServicesHelper
    {
        private const int GooglePlayServicesRequestCode = 2404;

        /// <summary>
        /// To use in an activity for checking googplay services
        /// If this function return false, the current activity should be switch to another one or terminate.
        /// </summary>
        /// <param name="activity">Activity from which is called IsGooglePlayServicesAvailable</param>
        /// <returns>True if Google Play Services is supported on the device.</returns>
        public static bool IsGooglePlayServicesAvailable(this Activity activity)
        {
            var gApi = GoogleApiAvailability.Instance;

            int result = gApi.IsGooglePlayServicesAvailable(activity);

            if (result != ConnectionResult.Success)
            {
                if (gApi.IsUserResolvableError(result))
                {
                    var dialog = gApi.GetErrorDialog(activity, result, GooglePlayServicesRequestCode);
                    dialog.Show();
                }

                return false;
            }

            return true;
        }
    }
}
