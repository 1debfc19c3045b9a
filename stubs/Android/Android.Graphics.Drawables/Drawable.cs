// Stand-in for android.graphics.drawable: drawables without drawing; a drawable keeps what it shows (a bitmap, a
// colour) and the tint set on it.
using Android.Content.Res;

namespace Android.Graphics.Drawables
{
    public abstract class Drawable : Java.Lang.Object
    {
        public ColorStateList TintList { get; private set; }
        public int Alpha { get; set; } = 255;
        public virtual Drawable Mutate() => this;
        public void SetTintList(ColorStateList tint) { TintList = tint; }
        public void SetTint(int tintColor) { TintList = ColorStateList.ValueOf(new Color(tintColor)); }
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Resources res, Bitmap bitmap) { Bitmap = bitmap; }
        public Bitmap Bitmap { get; }
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color) { Color = color; }
        public Color Color { get; set; }
    }

    public class GradientDrawable : Drawable
    {
        public GradientDrawable() { }
        public GradientDrawable(Orientation orientation, int[] colors) { }

        public enum Orientation { TopBottom = 0, TrBl = 1, RightLeft = 2, BrTl = 3, BottomTop = 4, BlTr = 5, LeftRight = 6, TlBr = 7 }
    }
}
