/*
 * Registers with the Xamarin.Forms dependency service and gives shared code two paths: the app
 * cache directory taken from Toolbox's context, and the Personal special folder, which is returned
 * for any groupIdentifier.
 */
using Android.Content;
using Android.Content.PM;
using Stream = System.IO.Stream;

[assembly: Xamarin.Forms.Dependency(typeof(TordaRix.Droid.SystemFolderImplementation))]

namespace TordaRix.Droid
{
    public class SystemFolderImplementation : ISystemFolder
    {

        #region ISystemFolder implementation

        public string GetTempFolderPath()
        {
            return Toolbox.Context.CacheDir.AbsolutePath;
        }

        public string GetGroupFolderPath(string groupIdentifier)
        {
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
        }
        #endregion
    }
}
