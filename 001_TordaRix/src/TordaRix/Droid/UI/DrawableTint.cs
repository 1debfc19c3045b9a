/*
 * Holds the tint of one view and applies it. Setting List calls Refresh at once, whether List is
 * set directly, from a color state list resource, or from the drawableTint attribute read in the
 * constructor. Refresh tints an ImageView's drawable in place. Any other view is treated as a
 * TextView, and its four compound drawables are set again through TintCompat. The owning view must
 * be an ImageView or a TextView, and the image subclasses call Refresh whenever their drawable
 * changes.
 */
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Support.V4.Graphics.Drawable;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace TordaRix.Droid.UI
{
	/// <summary>
	/// The tint of a Tint view's drawables: an image view's drawable, or a text view's compound drawables.
	/// It may be given in XML with the TintDrawable drawableTint attribute; null shows them untinted.
	/// </summary>
	public class DrawableTint
	{
		private readonly View _view;

		private ColorStateList _list;
		public ColorStateList List
		{
			get
			{
				return _list;
			}

			set
			{
				_list = value;
				Refresh();
			}
		}

		public DrawableTint(View view, IAttributeSet attrs)
		{
			_view = view;
			if (attrs != null)
			{
				// A missing attribute gives a null list, so the view stays untinted, and Recycle
				// returns the TypedArray once the value is read.
				TypedArray styledAttributes = view.Context.ObtainStyledAttributes(attrs, Resource.Styleable.TintDrawable, 0, 0);
				List = styledAttributes.GetColorStateList(Resource.Styleable.TintDrawable_drawableTint);
				styledAttributes.Recycle();
			}
		}

		public void SetList(int resId)
		{
			List = _view.Context.Resources.GetColorStateListCompat(resId, _view.Context.Theme);
		}

		public void Refresh()
		{
			if (_view is ImageView imageView)
			{
				if (imageView.Drawable != null)
				{
					// Mutate keeps this tint off other drawables that share the same loaded
					// resource state.
					DrawableCompat.SetTintList(DrawableCompat.Wrap(imageView.Drawable).Mutate(), List);
				}
			}
			else
			{
				Drawable[] drawables = ((TextView)_view).GetCompoundDrawables();
				// GetCompoundDrawables returns the four drawables in the order left, top, right,
				// bottom.
				SetDrawables(drawables[0], drawables[1], drawables[2], drawables[3]);
			}
		}

		public void SetDrawables(int left, int top, int right, int bottom)
		{
			SetDrawables(GetDrawable(left), GetDrawable(top), GetDrawable(right), GetDrawable(bottom));
		}

		private void SetDrawables(Drawable left, Drawable top, Drawable right, Drawable bottom)
		{
			((TextView)_view).SetCompoundDrawablesWithIntrinsicBounds(left.TintCompat(List), top.TintCompat(List),
				right.TintCompat(List), bottom.TintCompat(List));
		}

		private Drawable GetDrawable(int resId)
		{
			// A resource id of 0 stands for no drawable on that side.
			return (resId != 0) ? _view.Resources.GetDrawableCompat(resId, _view.Context.Theme) : null;
		}
	}
}
