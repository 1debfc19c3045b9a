/*
 * Button whose compound drawables are tinted by a DrawableTint. The tint is read from the XML
 * attributes, and a button created in code starts with no tint.
 */
using Android.Content;
using Android.Util;
using Android.Widget;

namespace TordaRix.Droid.UI
{
	/// <summary>
	/// Button that tints its compound drawables with its <see cref="DrawableTint"/> (attribute drawableTint).
	/// </summary>
	public class TintButton : Button
	{
		private readonly DrawableTint _tint;

		public TintButton(Context context) : base(context) { _tint = new DrawableTint(this, null); }
		public TintButton(Context context, IAttributeSet attrs) : base(context, attrs) { _tint = new DrawableTint(this, attrs); }
		public TintButton(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { _tint = new DrawableTint(this, attrs); }

		/// <summary>
		/// Takes one drawable resource id per side, with 0 meaning none, and shows them tinted with
		/// the current list.
		/// </summary>
		public void SetDrawables(int left, int top, int right, int bottom)
		{
			_tint.SetDrawables(left, top, right, bottom);
		}
	}
}
