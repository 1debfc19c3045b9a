/*
 * Shows a legal document from the app's bundled assets in a WebView. CreateIntent stores the
 * LegalType as an int extra. OnCreate reads it back, turns it into an HTML file name through
 * GetHTMLFileName, and loads that file from the android_asset folder.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.Webkit;
using Android.Widget;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using TordaRix.Droid;
using TordaRix.Droid.UI;
using SweetApp.UI;

namespace SweetApp.Droid.Main
{
	[Activity(WindowSoftInputMode = SoftInput.AdjustPan, ScreenOrientation = ScreenOrientation.Portrait)]
	public class LegalActivity : Activity
	{
		WebView _webView;

		public static Intent CreateIntent(Context context, LegalType type)
		{
			Intent intent = new Intent(context, typeof(LegalActivity));
			intent.PutExtra(Constants.LegalExtraType, (int)type);
			return intent;
		}

		LegalType Type { get; set; }

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			var extras = Intent.Extras;
			// With no extras, Type keeps the default value of the LegalType enum, so the document
			// for that value is loaded.
			if (extras != null)
			{
				Type = (LegalType)extras.GetInt(Constants.LegalExtraType);
			}

			SetContentView(Resource.Layout.Activity_Legal);

			_webView = FindViewById<WebView>(Resource.Id.legal_web_view);
			var url = String.Format("file:///android_asset/{0}.html", Type.GetHTMLFileName());
			_webView.LoadUrl(url);
		}
	}
}
