/*
 * An autocomplete text view whose compound drawables are tinted with a color state list, read from
 * the TintDrawable drawableTint styled attribute or set in code. From API 23 (M) the platform's
 * CompoundDrawableTintList carries the tint. Below that, each drawable is wrapped and tinted
 * through DrawableCompat before being set. Assigning DrawableTintList reapplies the tint to the
 * drawables already shown.
 */
using Android.Support.V4.Graphics.Drawable;
using Android.Support.V7.Widget;
using Android.Graphics.Drawables;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Util;
using Android.Widget;
using Android.Views;

namespace TordaRix.Droid.UI
{
	public class TintAutoCompleteTextView : AppCompatAutoCompleteTextView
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


		public TintAutoCompleteTextView(Context context) : base(context) { Initialize(context, null); }
		public TintAutoCompleteTextView(Context context, IAttributeSet attrs) : base(context, attrs) { Initialize(context, attrs); }
		public TintAutoCompleteTextView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { Initialize(context, attrs); }

		private void Initialize(Context context, IAttributeSet attrs)
		{
			if (attrs != null)
			{
				// The TypedArray is recycled after the single read; without the attribute, the
				// tint list is null.
				TypedArray styledAttributes = context.ObtainStyledAttributes(attrs, Resource.Styleable.TintDrawable, 0, 0);
				DrawableTintList = styledAttributes.GetColorStateList(Resource.Styleable.TintDrawable_drawableTint);
				styledAttributes.Recycle();
			}
		}

		private void RefreshDrawables()
		{
			if (Build.VERSION.SdkInt < BuildVersionCodes.M)
			{
				// Re-setting the current drawables sends them through TintDrawables with the new
				// list; the four entries are left, top, right and bottom.
				Drawable[] drawables = GetCompoundDrawables();
				SetDrawables(drawables[0], drawables[1], drawables[2], drawables[3]);
			}
			else
			{
				CompoundDrawableTintList = DrawableTintList;
			}
		}

		public void SetDrawables(int left, int top, int right, int bottom)
		{
			if (Build.VERSION.SdkInt < BuildVersionCodes.M)
			{
				// Below M, the ids are resolved to drawables and tinted here before being set.
				Drawable[] drawables = TintDrawables(left, top, right, bottom);
				SetCompoundDrawablesWithIntrinsicBounds(drawables[0], drawables[1], drawables[2], drawables[3]);
			}
			else
			{
				SetCompoundDrawablesWithIntrinsicBounds(left, top, right, bottom);
			}
		}

		public void SetDrawables(Drawable left, Drawable top, Drawable right, Drawable bottom)
		{
			if (Build.VERSION.SdkInt < BuildVersionCodes.M)
			{
				Drawable[] drawables = TintDrawables(left, top, right, bottom);
				SetCompoundDrawablesWithIntrinsicBounds(drawables[0], drawables[1], drawables[2], drawables[3]);
			}
			else
			{
				SetCompoundDrawablesWithIntrinsicBounds(left, top, right, bottom);
			}
		}

		private Drawable[] TintDrawables(int left, int top, int right, int bottom)
		{
			// A resource id of 0 means no drawable on that side and becomes null, which the tint
			// step passes through unchanged.
			return TintDrawables((left != 0) ? Resources.GetDrawableCompat(left, Context.Theme) : null,
				(top != 0) ? Resources.GetDrawableCompat(top, Context.Theme) : null,
				(right != 0) ? Resources.GetDrawableCompat(right, Context.Theme) : null,
				(bottom != 0) ? Resources.GetDrawableCompat(bottom, Context.Theme) : null);
		}

		private Drawable[] TintDrawables(Drawable left, Drawable top, Drawable right, Drawable bottom)
		{
			Drawable[] drawables = new Drawable[4];
			drawables[0] = (left != null) ? TintDrawable(left) : null;
			drawables[1] = (top != null) ? TintDrawable(top) : null;
			drawables[2] = (right != null) ? TintDrawable(right) : null;
			drawables[3] = (bottom != null) ? TintDrawable(bottom) : null;

			return drawables;
		}

		private Drawable TintDrawable(Drawable drawable)
		{

			if (drawable != null)
			{
				// Wrap lets DrawableCompat tint on older versions, and Mutate gives this drawable
				// its own state so the tint does not change other users of the same resource.
				drawable = DrawableCompat.Wrap(drawable);
				DrawableCompat.SetTintList(drawable.Mutate(), DrawableTintList);
			}

			return drawable;
		}
	}
}
