/*
 * Registers with the Xamarin.Forms dependency service and stores booleans and strings in the app's
 * default shared preferences, reached through the context that Toolbox.Init sets, so Init must run
 * first. The groupIdentifier argument is accepted but not read.
 */
using Android.Content;
using Android.Preferences;
using Java.Lang;

[assembly: Xamarin.Forms.Dependency(typeof(TordaRix.Droid.SharedPreferencesImplementation))]

namespace TordaRix.Droid
{
    public class SharedPreferencesImplementation : ISharedPreferences
    {

        #region ISharedPreferencesManager implementation

        public bool GetBoolean(string key, string groupIdentifier = null)
        {
            var prefs = PreferenceManager.GetDefaultSharedPreferences(Toolbox.Context);
            // A missing key reads as false here and as null in GetString.
            return prefs.GetBoolean(key, false);
        }

        public string GetString(string key, string groupIdentifier = null)
        {
            var prefs = PreferenceManager.GetDefaultSharedPreferences(Toolbox.Context);
            return prefs.GetString(key, null);
        }

        public void PutBoolean(bool value, string key, string groupIdentifier = null)
        {
            var prefs = PreferenceManager.GetDefaultSharedPreferences(Toolbox.Context);
            var editor = prefs.Edit();
            editor.PutBoolean(key, value);
            // Apply updates the in-memory preferences at once and writes them to disk in the
            // background, without reporting success.
            editor.Apply();
        }

        public void PutString(string value, string key, string groupIdentifier = null)
        {
            var prefs = PreferenceManager.GetDefaultSharedPreferences(Toolbox.Context);
            var editor = prefs.Edit();
            editor.PutString(key, value);
            editor.Apply();
        }

        #endregion


    }
}
