using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Widget;

namespace TordaRix.Droid.UI
{
	/// <summary>
	/// EditText that tints its compound drawables with DrawableTintList (attribute drawableTint).
	/// </summary>
	public class TintEditText : EditText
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
				RefreshDrawables();
			}
		}

		public void SetDrawableTintList(int resId)
		{
			DrawableTintList = Context.Resources.GetColorStateListCompat(resId, Context.Theme);
		}


		public TintEditText(Context context) : base(context) { Initialize(context, null); }
		public TintEditText(Context context, IAttributeSet attrs) : base(context, attrs) { Initialize(context, attrs); }
		public TintEditText(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { Initialize(context, attrs); }

		private void Initialize(Context context, IAttributeSet attrs)
		{
			if (attrs != null)
			{
				TypedArray a = context.ObtainStyledAttributes(attrs, Resource.Styleable.TintDrawable, 0, 0);
				DrawableTintList = a.GetColorStateList(Resource.Styleable.TintDrawable_drawableTint);
				a.Recycle();
			}
		}

		private void RefreshDrawables()
		{
			Drawable[] drawables = GetCompoundDrawables();
			SetDrawables(drawables[0], drawables[1], drawables[2], drawables[3]);
		}

		public void SetDrawables(int left, int top, int right, int bottom)
		{
			SetDrawables(GetDrawable(left), GetDrawable(top), GetDrawable(right), GetDrawable(bottom));
		}

		public void SetDrawables(Drawable left, Drawable top, Drawable right, Drawable bottom)
		{
			SetCompoundDrawablesWithIntrinsicBounds(left.TintCompat(DrawableTintList), top.TintCompat(DrawableTintList),
				right.TintCompat(DrawableTintList), bottom.TintCompat(DrawableTintList));
		}

		private Drawable GetDrawable(int resId)
		{
			return (resId != 0) ? Resources.GetDrawableCompat(resId, Context.Theme) : null;
		}
	}
}
