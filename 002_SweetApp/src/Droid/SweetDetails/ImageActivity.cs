/*
 * Shows one image, given by URL in the extras, in a zoomable PhotoView.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using UK.CO.Senab.Photoview;
using TordaRix.Droid;
using System.Threading.Tasks;

namespace SweetApp.Droid.SweetDetails
{
	[Activity(WindowSoftInputMode = SoftInput.AdjustPan, ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]
	public class ImageActivity : Activity
	{
		#region Properties

		string URL { get; set; }

		PhotoView _imageView;

		#endregion

		#region Creation

		public static Intent CreateIntent(Context context, string url)
		{
			var intent = new Intent(context, typeof(ImageActivity));
			intent.PutExtra(Constants.ImageExtraURL, url);
			return intent;
		}

		#endregion

		#region Life cycle

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			var extras = Intent.Extras;
			if (extras != null)
			{
				// GetString returns null when the key is missing.
				URL = extras.GetString(Constants.ImageExtraURL);
			}

			SetContentView(Resource.Layout.image_detail);

			_imageView = FindViewById<PhotoView>(Resource.Id.PhotoView_Image);
			// The load is not awaited, so OnCreate returns while the image is still downloading.
			_imageView.SetImageUrlAsync(URL).Forget();
		}

		#endregion
	}
}
