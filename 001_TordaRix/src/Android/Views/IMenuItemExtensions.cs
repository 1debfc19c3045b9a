/*
 * Tints a menu item's icon, either from a color state list or from a color resource resolved
 * against the context theme.
 */
using Android.Content;
using Android.Content.Res;
using Android.Support.V4.Graphics.Drawable;
using Java.Interop;

namespace Android.Views
{
    /// <summary>
    /// android.view.IMenuItem extensions
    /// </summary>
    public static class IMenuItemExtensions
    {
        public static void TintIcon(this IMenuItem menuItem, ColorStateList colors)
        {
            var drawable = menuItem.Icon;

            if (drawable != null)
            {
                // The icon is wrapped and mutated before tinting so that shared drawables keep
                // their colors. It is then set back on the item because the wrapper can be a
                // different object from the original icon.
                drawable = DrawableCompat.Wrap(drawable);
                DrawableCompat.SetTintList(drawable.Mutate(), colors);
                menuItem.SetIcon(drawable);
            }
        }

        public static void TintIcon(this IMenuItem menuItem, int colorId, Context context)
        {
            ColorStateList colors = context.Resources.GetColorStateListCompat(colorId, context.Theme);
            menuItem.TintIcon(colors);
        }
    }
}
