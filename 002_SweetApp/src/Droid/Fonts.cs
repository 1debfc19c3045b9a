/*
 * Loads the Bello Pro typeface from the app's assets on first access, then reuses it.
 */
using Android.Graphics;
using TordaRix.Droid;

namespace SweetApp.Droid
{
    public static class Fonts
    {
        private static Typeface _belloPro;
        public static Typeface BelloPro => _belloPro ?? (_belloPro = Typeface.CreateFromAsset(Toolbox.Context.Assets, "fonts/Bello-Pro.ttf"));
    }
}
