using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;

namespace Android.Content.Res
{
    /// <summary>
    /// android.content.res.Resources extensions
    /// </summary>
    public static class ResourcesExtensions
    {
        /// <summary>
        /// Returns a color associated with a particular resource ID and styled for the current theme.
        /// </summary>
        /// <param name="resources"></param>
        /// <param name="id">The desired resource identifier.</param>
        /// <param name="theme"></param>
        /// <returns>Returns an integer color value.</returns>
        public static Color GetColorCompat(this Resources resources, int id, Resources.Theme theme)
        {
            if (Build.VERSION.SdkInt < BuildVersionCodes.M)
            {
                // if API level is under 23 (M) (Android 6.0):
                return resources.GetColor(id);
            }
            else
            {
                // if API level is 23 or higher:
                return resources.GetColor(id, theme);
            }
        }

        /// <summary>
        /// Returns a color state list associated with a particular resource ID and styled for the current theme.
        /// </summary>
        /// <param name="resources"></param>
        /// <param name="id">The desired resource identifier.</param>
        /// <param name="theme"></param>
        /// <returns>A themed color state list.</returns>
        public static ColorStateList GetColorStateListCompat(this Resources resources, int id, Resources.Theme theme)
        {
            if (Build.VERSION.SdkInt < BuildVersionCodes.M)
            {
                // if API level is under 23 (M) (Android 6.0):
                return resources.GetColorStateList(id);
            }
            else
            {
                // if API level is 23 or higher:
                return resources.GetColorStateList(id, theme);
            }
        }

        /// <summary>
        /// Returns a drawable object associated with a particular resource ID and styled for the current theme.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Starting in <see cref="Android.OS.BuildVersionCodes.Lollipop"/>, resources are loaded with the current theme
        /// applied during inflating. Prior to <see cref="Android.OS.BuildVersionCodes.Lollipop"/>, themes are always
        /// applied when resolving a complex color or drawable resource.
        /// </para>
        /// </remarks>
        /// <param name="resources"></param>
        /// <param name="id">The desired resource identifier.</param>
        /// <param name="theme"></param>
        /// <returns>
        /// Returns a drawable object associated with the resource ID and styled for the current theme.
        /// </returns>
        public static Drawable GetDrawableCompat(this Resources resources, int id, Resources.Theme theme)
        {
            if (Build.VERSION.SdkInt < BuildVersionCodes.Lollipop)
            {
                // if API level is under 21 (Lollipop) (Android 5.0):
                return resources.GetDrawable(id);
            }
            else
            {
                // if API level is 21 or higher:
                return resources.GetDrawable(id, theme);
            }
        }

        /// <summary>
        /// Returns a drawable object for the specified screen density, styled for the current theme.
        /// </summary>
        /// <param name="resources"></param>
        /// <param name="id">The desired resource identifier.</param>
        /// <param name="density">The desired screen density indicated by the resource as found in <see cref="DisplayMetrics"/>.</param>
        /// <param name="theme"></param>
        /// <returns>
        /// Returns a drawable object associated with the resource ID and styled for the current theme.
        /// </returns>
        public static Drawable GetDrawableForDensityCompat(this Resources resources, int id, int density, Resources.Theme theme)
        {
            if (Build.VERSION.SdkInt < BuildVersionCodes.Lollipop)
            {
                // if API level is under 21 (Lollipop) (Android 5.0):
                return resources.GetDrawableForDensity(id, density);
            }
            else
            {
                // if API level is 21 or higher:
                return resources.GetDrawableForDensity(id, density, theme);
            }
        }
    }
}
