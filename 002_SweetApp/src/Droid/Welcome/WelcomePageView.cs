/*
 * A relative layout that inflates the tutorial cell layout into itself and shows one image and one
 * text, each set by resource id. Every constructor runs the same setup, so both child views are
 * found before BindView is called.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Support.V4.Content;
using TordaRix.Droid.UI;
using SweetApp.Droid;

namespace SweetApp.Droid.Welcome
{
	public class WelcomePageView : RelativeLayout
	{
		private TintImageView _imageView;
		private TintTextView _textView;

		public WelcomePageView(Context context) : base(context)
		{
			Initialize();
		}

		public WelcomePageView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Initialize();
		}

		public WelcomePageView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
			Initialize();
		}

		private void Initialize()
		{
			// Inflating with this view as root attaches the layout's children directly, so the
			// FindViewById calls below can reach them.
			Android.Views.LayoutInflater.From(Context).Inflate(Resource.Layout.ViewCellTutorial, this);
			_imageView = FindViewById<TintImageView>(Resource.Id.viewCellTutorial_image);
			_textView = FindViewById<TintTextView>(Resource.Id.viewCellTutorial_text);
		}

		public void BindView(int imageResId, int textResId)
		{
			_imageView.SetImageResource(imageResId);
			_textView.SetText(textResId);
		}
	}
}
