using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Support.V4.Graphics.Drawable;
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
		private ColorStateList _drawableTintList;
		public ColorStateList DrawableTintList
		{
			get
			{
				return _drawableTintList;
			}

			set
			{
				_drawableTintList = value;
				RefreshDrawable();
			}
		}

		public void SetDrawableTintList(int resId)
		{
			DrawableTintList = Context.Resources.GetColorStateListCompat(resId, Context.Theme);
		}

		/// <summary>
		/// Shows the drawable resource tinted with the color state list resource.
		/// </summary>
		public void SetImageResource(int resId, int tintId)
		{
			SetImageResource(resId);
			SetDrawableTintList(tintId);
		}

		public TintCircleImageView(Context context) : base(context) { Initialize(context, null); }
		public TintCircleImageView(Context context, IAttributeSet attrs) : base(context, attrs) { Initialize(context, attrs); }
		public TintCircleImageView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { Initialize(context, attrs); }

		private void Initialize(Context context, IAttributeSet attrs)
		{
			if (attrs != null)
			{
				TypedArray a = context.ObtainStyledAttributes(attrs, Resource.Styleable.TintDrawable, 0, 0);
				DrawableTintList = a.GetColorStateList(Resource.Styleable.TintDrawable_drawableTint);
				a.Recycle();
			}
		}

		public override void SetImageDrawable(Drawable drawable)
		{
			base.SetImageDrawable(drawable);
			RefreshDrawable();
		}

		private void RefreshDrawable()
		{
			if (Drawable != null)
			{
				DrawableCompat.SetTintList(DrawableCompat.Wrap(Drawable).Mutate(), DrawableTintList);
			}
		}
	}
}
