using System.Threading;
using Xamarin.Forms;

namespace TordaRix
{
    /// <summary>
    /// A toolbox of useful utilities. Includes <see cref="ResourceDownloader"/>, <see cref="SaveAndLoadFile"/>, and
    /// a few utilities. Note that some methods won't have an effect on every platform.
    /// </summary>
    public static class BaseToolbox
    {
        private static int NumberOfCallsToSetVisible = 0;

        /// <summary>
        /// Shows the network activity indicator and hides it when all calls have been completed.
        /// This methods keeps track of the number of calls to Show and Hide and will properly
        /// hide the indicator when all calls are completed. The call order is preserved so
        /// you don't have to worry about making sure a hide call doesn't occur before a show.
        /// </summary>
        /// <param name="visible">True if you wish to show network activity, false otherwise.</param>
        public static void SetNetworkActivityIndicatorVisible(bool visible)
        {
            if (visible)
            {
                Interlocked.Increment(ref NumberOfCallsToSetVisible);
            }
            else
            {
                Interlocked.Decrement(ref NumberOfCallsToSetVisible);
            }

            var activityIndicator = DependencyService.Get<IActivityIndicator>();
            activityIndicator.SetNetworkActivityIndicatorVisible(NumberOfCallsToSetVisible > 0);
        }

        /// <summary>
        /// Gets a bool from shared app data.
        /// </summary>
        /// <returns>If found returns the value, false otherwise.</returns>
        /// <param name="key">The key used in PutSharedBoolean.</param>
        /// <param name="groupIdentifier">The specific group identifier that the boolean was set under.</param>
        public static bool GetSharedBoolean(string key, string groupIdentifier = null)
        {
            var sharedPreferences = DependencyService.Get<ISharedPreferences>();
            return sharedPreferences.GetBoolean(key, groupIdentifier);
        }

        /// <summary>
        /// Gets a string from shared app data.
        /// </summary>
        /// <returns>The value.</returns>
        /// <param name="key">The key used to set it using PutSharedString.</param>
        /// <param name="groupIdentifier">The specific group identifier that the string was set under.</param>
        public static string GetSharedString(string key, string groupIdentifier = null)
        {
            var sharedPreferences = DependencyService.Get<ISharedPreferences>();
            return sharedPreferences.GetString(key, groupIdentifier);
        }

        /// <summary>
        /// Puts a bool into shared app data.
        /// </summary>
        /// <param name="value">The bool to set.</param>
        /// <param name="key">The key that you wish to associate with the value.</param>
        /// <param name="groupIdentifier">The specific group identifier where the bool will be set.</param>
        public static void PutSharedBoolean(bool value, string key, string groupIdentifier = null)
        {
            var sharedPreferences = DependencyService.Get<ISharedPreferences>();
            sharedPreferences.PutBoolean(value, key, groupIdentifier);
        }

        /// <summary>
        /// Puts a string into shared app data.
        /// </summary>
        /// <param name="value">The string to set.</param>
        /// <param name="key">The key that you wish to associate with the value.</param>
        /// <param name="groupIdentifier">The specific group identifier where the string will be set.</param>
        public static void PutSharedString(string value, string key, string groupIdentifier = null)
        {
            var sharedPreferences = DependencyService.Get<ISharedPreferences>();
            sharedPreferences.PutString(value, key, groupIdentifier);
        }
}
}
