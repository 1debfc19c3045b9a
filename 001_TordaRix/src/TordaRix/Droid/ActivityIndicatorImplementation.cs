/*
 * Registers this class with the Xamarin.Forms dependency service as the Android implementation of
 * IActivityIndicator, so shared code can resolve it through that interface.
 */
using Android.Views;
using Android.Widget;
[assembly: Xamarin.Forms.Dependency(typeof(TordaRix.Droid.ActivityIndicatorImplementation))]

namespace TordaRix.Droid
{
    public class ActivityIndicatorImplementation : IActivityIndicator
    {
        #region IActivityIndicator implementation

        public void SetNetworkActivityIndicatorVisible(bool visible)
        {
        }

        #endregion


    }
}
