/*
 * Receives the OAuth redirect that the browser sends to the app's custom scheme and path. It
 * passes the full redirect address to the shared OAuth2 authenticator so the pending login can
 * finish, then closes itself.
 */
using Android.App;
using Android.Net;
using Android.OS;
using static TordaRix.OAuth.OAuthService;
using System;
using Xamarin.Auth;
using Uri = Android.Net.Uri;

namespace SweetApp.Droid.Connection
{
	[Activity(Label = "ActivityCustomUrlSchemeInterceptor")]
	[IntentFilter(new[] { Android.Content.Intent.ActionView },
	                  Categories = new[] { Android.Content.Intent.CategoryDefault,
	                                            Android.Content.Intent.CategoryBrowsable },
	                  DataSchemes = new[] { "com.sweetapp.app" },
	                  DataPath = "/oauth2redirect")]
	public class ActivityCustomUrlSchemeInterceptor : Activity
	{
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			//https://www.codetd.com/article/2558781
			//https://developer.android.com/studio/write/app-link-indexing
			Uri uri = Intent.Data;
			System.Uri url = new System.Uri(uri.ToString());
			// OnPageLoading takes a System.Uri, so the Android URI is rebuilt from its string
			// form. If OAuth2 is null, the redirect is dropped, but the activity still finishes.
			OAuth2?.OnPageLoading(url);

			Finish();
		}
	}
}
