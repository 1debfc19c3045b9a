using Android.Views;
using Android.Widget;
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
