/*
 * Login screen built on the base fragment's request flow. It sets up the gradient background and
 * title font, and wires the two external-provider buttons, the login button and Enter in the
 * password field to LaunchLoginAsync. It also offers underlined links to the reset-password and
 * register screens. LaunchLoginAsync checks the fields only for email login; dialog handling,
 * error mapping and navigation all happen in LaunchGenericRequestAsync. This class supplies only
 * the signing-in message and the email/password login call.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.CustomTabs;
using Android.Support.V4.Content;
using Android.Support.V4.Content.Res;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using TordaRix.Droid;
using TordaRix.Droid.UI;
using TordaRix.OAuth;
using static TordaRix.OAuth.OAuthService;
using Newtonsoft.Json;
using Org.Json;
using SweetApp.Api;
using SweetApp.Droid.Components;
using SweetApp.Droid.Connection.FirstLoop;
using SweetApp.Droid.Main;
using SweetApp.Model;
using SweetApp.Model.Users;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Auth;
using static Android.Views.View;
using static SweetApp.UI.LegalType;

namespace SweetApp.Droid.Connection
{
	public class LoginFragment : BaseLoginRegisterFragment
	{
		TintEditText _emailEditText;
		TintEditText _passwordEditText;

		/// <summary>
		/// Used by the base class as the log tag for every error it records.
		/// </summary>
		protected override string TAG => "X:" + typeof(LoginFragment).Name;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			HasOptionsMenu = false;

			View view = inflater.Inflate(Resource.Layout.fragment_login, container, false);

			// Background
			ViewGroup layContent = view.FindViewById<ViewGroup>(Resource.Id.contentPanel);
			// Top-to-bottom gradient built from the two theme colors; the register and reset
			// screens use other orientations with the same colors.
			layContent.Background = new GradientDrawable(GradientDrawable.Orientation.TopBottom,
			                                             new int[] { Resources.GetColorCompat(Resource.Color.primary_grad_start, Activity.Theme),
			                                                         Resources.GetColorCompat(Resource.Color.primary_grad_end, Activity.Theme) });
			// Title
			TintTextView tvTitle = view.FindViewById<TintTextView>(Resource.Id.title);
			tvTitle.Typeface = Fonts.BelloPro;

			// Fb button
			Button btFBLogin = view.FindViewById<Button>(Resource.Id.fbLogin);
			// External-provider logins skip the email and password checks entirely and pass only
			// the provider type.
			btFBLogin.Click += (fbSender, fbE) =>
			{
				LaunchLoginAsync(ExternalProviderType.Facebook).Forget();
			};

			// Google button
			Button btGoogleLogin = view.FindViewById<Button>(Resource.Id.googleLogin);
			btGoogleLogin.Click += (gSender, gE) =>
			{
				LaunchLoginAsync(ExternalProviderType.Google).Forget();
			};

			// Fields
			_emailEditText = view.FindViewById<TintEditText>(Resource.Id.email);
			_passwordEditText = view.FindViewById<TintEditText>(Resource.Id.password);

			// On keypress on passwd
			// Cf https://stackoverflow.com/questions/4916510/android-looping-through-edittext-elements/4916569#4916569
			_passwordEditText.KeyPress += (sender, e) =>
			{
				// Only the password field reacts to Enter, so pressing Enter in the email field
				// does not submit.
				if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
				{
					LaunchLoginAsync().Forget();
				}
				else
				{
					e.Handled = false;
				}
			};

			// Login Button
			Button btLogin = view.FindViewById<Button>(Resource.Id.loginButton);
			btLogin.Click += (sender, e) =>
			{
				LaunchLoginAsync().Forget();
			};

			// Lost password
			Button btLostPw = view.FindViewById<Button>(Resource.Id.lostPwButton);

			string text = _.s(Resource.String.reset_password);
			SpannableString content = new SpannableString(text);
			// The underline spans from index 0 to the full text length, so the whole label is
			// underlined. The Spannable buffer type keeps the span when the text is set.
			content.SetSpan(new UnderlineSpan(), 0, text.Length, 0);

			btLostPw.SetText(content, TextView.BufferType.Spannable);

			btLostPw.Click += (sender, e) =>
			{
				// The four animations cover enter, exit, pop-enter and pop-exit. Adding to the
				// back stack is what lets the reset screen's OnBackPressed calls return here.
				FragmentTransaction transaction = FragmentManager.BeginTransaction();
				transaction.SetCustomAnimations(Resource.Animation.slide_in_up, Resource.Animation.slide_in_down, Resource.Animation.slide_out_down, Resource.Animation.slide_out_up);
				transaction.Replace(Resource.Id.connection_fragment_container, new ForgotPwFragment());
				transaction.AddToBackStack(null);
				transaction.Commit();
			};

			// Register Button
			Button btRegister = view.FindViewById<Button>(Resource.Id.registerButton);

			text = _.s(Resource.String.no_account_yet);
			content = new SpannableString(text);
			content.SetSpan(new UnderlineSpan(), 0, text.Length, 0);

			btRegister.SetText(content, TextView.BufferType.Spannable);

			btRegister.Click += (sender, e) =>
			{
				// No back stack entry is added, so back from the register screen does not return
				// to login; the register screen's own link replaces it with a new LoginFragment.
				FragmentTransaction transaction = FragmentManager.BeginTransaction();
				transaction.SetCustomAnimations(Resource.Animation.slide_in_up, Resource.Animation.slide_out_up);
				transaction.Replace(Resource.Id.connection_fragment_container, new RegisterFragment());
				transaction.Commit();
			};

			return view;
		}

		/// <summary>
		/// Called by the base before an email login, and passed as the dialog callback for external
		/// logins.
		/// </summary>
		protected override void ShowDialog()
		{
			ShowDialog(Resource.String.signing_in_message);
		}

		/// <summary>
		/// Any exception from the login propagates to the catch blocks in
		/// LaunchGenericRequestAsync, which turn it into a message.
		/// </summary>
		protected async override Task LaunchInternalRequestAsync(string email, string password) => await CurrentUserManager.Instance.LoginAndGetCurrentUserAsync(email, password);

		private async Task LaunchLoginAsync(ExternalProviderType? provider = null)
		{
			// Hide keyboard
			Activity.HideKeyboard();
			// Get email and passwd values
			string email = null;
			string password = null;
			// If connecting through standard auth, check right field values
			if (provider == null)
			{
				email = _emailEditText.Text;
				// Whitespace-only input counts as empty; for example, "   " shows the email toast
				// and no request is made.
				if (string.IsNullOrWhiteSpace(email))
				{
					Toast.MakeText(Activity, Resource.String.please_enter_email_message, ToastLength.Short).Show();
					return;
				}

				// Only presence is checked here; the password is passed on untrimmed and
				// unvalidated.
				password = _passwordEditText.Text;
				if (string.IsNullOrWhiteSpace(password))
				{
					Toast.MakeText(Activity, Resource.String.please_enter_password_message, ToastLength.Short).Show();
					return;
				}
			}

			// Create dialog, do login, display error
			await LaunchGenericRequestAsync(email, password, provider);
		}
	}
}
