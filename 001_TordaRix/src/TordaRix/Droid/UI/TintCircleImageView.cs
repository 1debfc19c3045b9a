using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Util;
using Refractored.Controls;

namespace TordaRix.Droid.UI
{
	/// <summary>
	/// A circle image view whose drawable is tinted with <see cref="DrawableTintList"/> (null shows it untinted).
	/// The tint may be given in XML with the TintDrawable drawableTint attribute.
	/// </summary>
	public class TintCircleImageView : CircleImageView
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

		/// <summary>
		/// Shows the drawable resource tinted with the color state list resource.
		/// </summary>
		public void SetImageResource(int resId, int tintId)
		{
			SetImageResource(resId);
			SetDrawableTintList(tintId);
		}

		public TintCircleImageView(Context context) : base(context) { _tint = new DrawableTint(this, null); }
		public TintCircleImageView(Context context, IAttributeSet attrs) : base(context, attrs) { _tint = new DrawableTint(this, attrs); }
		public TintCircleImageView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { _tint = new DrawableTint(this, attrs); }

		public override void SetImageDrawable(Drawable drawable)
		{
			base.SetImageDrawable(drawable);
			_tint?.Refresh();
		}
	}
}
