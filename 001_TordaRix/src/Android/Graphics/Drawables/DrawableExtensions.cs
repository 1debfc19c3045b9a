/*
 * Tints a drawable through the support-library compat wrapper and returns null input unchanged.
 */
using Android.Content.Res;

namespace Android.Graphics.Drawables
{
    public static class DrawableExtensions
    {
        public static Drawable TintCompat(this Drawable drawable, ColorStateList tintList)
        {
            if (drawable != null)
            {
                // Mutate gives the drawable its own state, so the tint does not reach other users
                // of the same resource.
                drawable = Support.V4.Graphics.Drawable.DrawableCompat.Wrap(drawable).Mutate();

                Support.V4.Graphics.Drawable.DrawableCompat.SetTintList(drawable, tintList);
            }

            return drawable;
        }
    }
}
