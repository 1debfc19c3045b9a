// Stand-in for Xamarin.Android.Support.Compat's DrawableCompat: tinting sets the tint on the drawable itself.
using Android.Content.Res;

namespace Android.Support.V4.Graphics.Drawable
{
    public static class DrawableCompat
    {
        public static Android.Graphics.Drawables.Drawable Wrap(Android.Graphics.Drawables.Drawable drawable) => drawable;
        public static void SetTintList(Android.Graphics.Drawables.Drawable drawable, ColorStateList tint) { drawable.SetTintList(tint); }
        public static void SetTint(Android.Graphics.Drawables.Drawable drawable, int tint) { drawable.SetTint(tint); }
    }
}
