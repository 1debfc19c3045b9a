/*
 * Shows one Giphy GIF by its ID, first as a still frame and then animated. OnCreate reads the ID
 * and starts LoadGif without awaiting it. LoadGif fetches the GIF's Data through GiphyHelper and
 * shows the fixed-width still. Only if that succeeds does it download and play the downsized
 * animation. Any exception is written to the console and shown as a generic toast, and the
 * progress bar is hidden in every case. The animation bytes are kept in _animatedData, so a later
 * display reuses them without downloading again.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Felipecsl.GifImageViewLibrary;
using TordaRix.Droid;
using TordaRix.Droid.UI;
using SweetApp.Helpers;
using GiphyDotNet.Model;
using GiphyDotNet.Model.GiphyImage;

namespace SweetApp.Droid.SweetDetails
{
	[Activity(WindowSoftInputMode = SoftInput.AdjustPan, ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]
	public class GifActivity : Activity
	{
		#region Properties

		string GiphyId { get; set; }
		/// <summary>
		/// The Giphy record that LoadGif fills in; it stays null until the lookup returns.
		/// </summary>
		Data Data {get;set;}

		GifImageView _imageView;

		ProgressBar _progressBar;

		#endregion

		#region Creation

		public static Intent CreateIntent(Context context, string giphyId)
		{
			var intent = new Intent(context, typeof(GifActivity));
			intent.PutExtra(Constants.GifExtraId, giphyId);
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
				GiphyId = extras.GetString(Constants.GifExtraId);
			}

			SetContentView(Resource.Layout.gif_detail);

			_imageView = FindViewById<GifImageView>(Resource.Id.GifImageView_Content);
			_progressBar = FindViewById<ProgressBar>(Resource.Id.ProgressBar_GifDownload);

			LoadGif().Forget();
		}

		#endregion

		#region Methods

		async Task LoadGif()
		{
			_progressBar.Visibility = ViewStates.Visible;

			try
			{
				// The helper is disposed as soon as the single lookup finishes.
				using(var giphyHelper = new GiphyHelper())
				{
					Data = await giphyHelper.GetById(GiphyId);
				}

				// A false result means Data was null, so no animation is attempted.
				var result = await DisplayImageStillAsync();
				if (result)
					await DisplayAnimatedImageAsync();
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex);
				// Errors from the lookup, the still image or the download all end up in this
				// toast.
				Toast.MakeText(this, Resource.String.alert_message_errorgeneric, ToastLength.Short).Show();
			}
			finally
			{
				// Runs on success and on failure, so the spinner never stays on screen.
				_progressBar.Visibility = ViewStates.Gone;
			}
		}

		async Task<bool> DisplayImageStillAsync()
		{
			// Clears any earlier picture before the still frame loads.
			_imageView.SetImageDrawable(null);
			if(Data != null)
			{
				_imageView.StopAnimation();
				await _imageView.SetImageUrlAsync(Data.Images.FixedWidthStill.Url);
				return true;
			}
			return false;
		}

		async Task DisplayAnimatedImageAsync()
		{
			// Downloads the downsized GIF only when no bytes are cached yet.
			if (_animatedData == null && Data != null)
				using (var client = new HttpClient())
					_animatedData = await client.GetByteArrayAsync(new Uri(Data.Images.Downsized.Url));
			
			if (_animatedData != null)
			{
				_imageView.SetBytes(_animatedData);
				_imageView.StartAnimation();
			}
			else
			{
                // Nothing is available to animate, so any running animation is stopped.
                _imageView.StopAnimation();
			}
		}

		/// <summary>
		/// Raw animated GIF bytes, filled once by DisplayAnimatedImageAsync and reused after that.
		/// </summary>
		byte[] _animatedData;

		#endregion
	}
}
