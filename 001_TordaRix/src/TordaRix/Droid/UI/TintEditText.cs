using Android.Content;
using Android.Util;
using Android.Widget;

namespace TordaRix.Droid.UI
{
	/// <summary>
	/// EditText that tints its compound drawables with its <see cref="DrawableTint"/> (attribute drawableTint).
	/// </summary>
	public class TintEditText : EditText
	{
		private readonly DrawableTint _tint;

		public TintEditText(Context context) : base(context) { _tint = new DrawableTint(this, null); }
		public TintEditText(Context context, IAttributeSet attrs) : base(context, attrs) { _tint = new DrawableTint(this, attrs); }
		public TintEditText(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { _tint = new DrawableTint(this, attrs); }
	}
}
