/*
 * Image button whose drawable is tinted by a DrawableTint, and the tint is applied again each time
 * a new drawable is set.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Widget;

namespace TordaRix.Droid.UI
{
	/// <summary>
	/// An image button whose drawable is tinted with its <see cref="DrawableTint"/> (attribute drawableTint).
	/// </summary>
	public class TintImageButton : ImageButton
	{
		private readonly DrawableTint _tint;

		public TintImageButton(Context context) : base(context) { _tint = new DrawableTint(this, null); }
		public TintImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { _tint = new DrawableTint(this, attrs); }
		public TintImageButton(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { _tint = new DrawableTint(this, attrs); }

		public override void SetImageDrawable(Drawable drawable)
		{
			base.SetImageDrawable(drawable);
			// _tint is still null while the base constructor runs, so a drawable set then is
			// tinted by the Refresh that the DrawableTint constructor triggers.
			_tint?.Refresh();
		}
	}
}
