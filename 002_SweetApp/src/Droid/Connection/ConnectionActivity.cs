/*
 * Hosts the connection flow in an app-compat activity locked to portrait. On creation it inflates
 * its layout and places a LoginFragment in the fragment container. Callers get the launch intent
 * from CreateIntent, and pressing back hides the soft keyboard before the default back handling
 * runs.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V4.Graphics.Drawable;
using Android.Support.V7.App;
using TordaRix.Droid;
using Plugin.CurrentActivity;
using Xamarin.Auth;
using SweetApp.Api;
using SweetApp.Droid.Main;
using SweetApp.Model.Users;
using SweetApp.UI;
using TordaRix.Droid.UI;
using Android.Content.Res;

namespace SweetApp.Droid.Connection
{
    [Activity(Theme = "@style/AppTheme.Connection", WindowSoftInputMode = SoftInput.AdjustPan,
              ScreenOrientation = ScreenOrientation.Portrait)]
    public class ConnectionActivity : AppCompatActivity
    {
        public static Intent CreateIntent(Context _context)
        {
            return new Intent(_context, typeof(ConnectionActivity));
		}

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Activity_Connection);
            var transaction = FragmentManager.BeginTransaction();
            var fragment = new LoginFragment();
            // Replace swaps out whatever fragment is already in the container, so the login screen
            // is what shows after this commit, including when the activity is recreated from a
            // saved state.
            transaction.Replace(Resource.Id.connection_fragment_container, fragment);
            transaction.Commit();
        }

		public override void OnBackPressed()
		{
			// The keyboard is hidden first because base.OnBackPressed may close the activity, and
			// the keyboard should not outlive the screen that opened it.
			this.HideKeyboard();
			base.OnBackPressed();
		}
	}
}
