using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Support.V7.Widget;
using Android.Util;

namespace TordaRix.Droid.UI
{
	/// <summary>
	/// An image view whose drawable is tinted with <see cref="DrawableTintList"/> (null shows it untinted).
	/// The tint may be given in XML with the TintDrawable drawableTint attribute.
	/// </summary>
	public class TintImageView : AppCompatImageView
	{
		private readonly DrawableTint _tint;
		public ColorStateList DrawableTintList
		{
			get
			{
				return _tint.List;
			}

			set
			{
				_tint.List = value;
			}
		}

		public void SetDrawableTintList(int resId)
		{
			_tint.SetList(resId);
		}

		public TintImageView(Context context) : base(context) { _tint = new DrawableTint(this, null); }
		public TintImageView(Context context, IAttributeSet attrs) : base(context, attrs) { _tint = new DrawableTint(this, attrs); }
		public TintImageView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { _tint = new DrawableTint(this, attrs); }

		public override void SetImageDrawable(Drawable drawable)
		{
			base.SetImageDrawable(drawable);
			_tint?.Refresh();
		}
	}
}
