/*
 * Extension helpers for an Activity. One hides the soft keyboard for whichever view holds focus.
 * The other looks up the fragment named by the top back-stack entry.
 */
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Views.InputMethods;
using Java.Interop;

namespace Android.App
{
    /// <summary>
    /// android.app.Activity extensions
    /// </summary>
    public static class ActivityExtensions
    {
        /// <summary>
        /// For custom (or UI less) <see cref="Android.Widget.EditText"/> objects, you will need to hide the soft keyboard manually.
        /// </summary>
        /// <param name="activity"></param>
        public static void HideKeyboard(this Activity activity)
        {
            var focus = activity.CurrentFocus;

            // With no focused view there is no window token to pass, so the method does nothing.
            if (focus != null)
            {
                var inputManager = activity.GetSystemService(Context.InputMethodService) as InputMethodManager;

                if (inputManager != null)
                {
                    inputManager.HideSoftInputFromWindow(focus.WindowToken, HideSoftInputFlags.None);
                }
            }
        }

        public static global::Android.App.Fragment GetCurrentFragment(this Activity activity)
        {
            var manager = activity.FragmentManager;

            if (manager.BackStackEntryCount > 0)
            {
                // The top entry sits at index count minus one. Its name is used as the fragment
                // tag, so the result is null unless a fragment was added with that same tag.
                var entryName = manager.GetBackStackEntryAt(manager.BackStackEntryCount - 1).Name;

                return manager.FindFragmentByTag(entryName);
            }

            return null;
        }
    }
}
