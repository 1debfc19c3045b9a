using Android.Graphics;
using Android.Text.Style;

namespace TordaRix.Droid.UI
{
	/// <summary>
	/// TypefaceSpan that applies a given Typeface (a font loaded from the assets) instead of a family name.
	/// </summary>
	public class CustomTypefaceSpan : TypefaceSpan
	{
		private readonly Typeface _typeface;

		public CustomTypefaceSpan(string family, Typeface typeface) : base(family)
		{
			_typeface = typeface;
		}

		public override void UpdateDrawState(Paint paint)
		{
			paint.SetTypeface(_typeface);
		}

		public override void UpdateMeasureState(Paint paint)
		{
			paint.SetTypeface(_typeface);
		}
	}
}
