// Stand-in for the android.text.style spans the code uses: each keeps what it applies (a colour, a typeface, an
// image) and applies it to a Paint as Android's UpdateDrawState does.
using Android.Content;
using Android.Graphics;
using Android.Text;

namespace Android.Text.Style
{
    public abstract class CharacterStyle : Java.Lang.Object
    {
        public abstract void UpdateDrawState(Paint tp);
    }

    public abstract class MetricAffectingSpan : CharacterStyle
    {
        public abstract void UpdateMeasureState(Paint p);
    }

    public class ForegroundColorSpan : CharacterStyle, IParcelableSpan
    {
        public ForegroundColorSpan(int color) { ForegroundColor = color; }
        public int ForegroundColor { get; }
        public override void UpdateDrawState(Paint tp) { tp.Color = new Color(ForegroundColor); }
    }

    public class UnderlineSpan : CharacterStyle, IParcelableSpan
    {
        public override void UpdateDrawState(Paint tp) { tp.UnderlineText = true; }
    }

    public class TypefaceSpan : MetricAffectingSpan, IParcelableSpan
    {
        public TypefaceSpan(string family) { Family = family; }
        public string Family { get; }
        public override void UpdateDrawState(Paint tp) { tp.SetTypeface(Typeface.Create(Family, tp.Typeface?.Style ?? TypefaceStyle.Normal)); }
        public override void UpdateMeasureState(Paint p) { UpdateDrawState(p); }
    }

    public enum SpanAlign { Bottom = 0, Baseline = 1 }

    public class ImageSpan : CharacterStyle
    {
        /// <summary>
        /// verticalAlignment is ignored and nothing draws the drawable. Android's ImageSpan is a
        /// ReplacementSpan that draws it in place of its text.
        /// </summary>
        public ImageSpan(Context context, int resourceId, SpanAlign verticalAlignment) { Drawable = context.Resources.GetDrawable(resourceId); }
        public Android.Graphics.Drawables.Drawable Drawable { get; }
        public override void UpdateDrawState(Paint tp) { }
    }
}
