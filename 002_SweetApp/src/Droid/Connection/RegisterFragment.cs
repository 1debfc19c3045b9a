/*
 * Registration screen with the same structure as login, plus a password confirmation field and a
 * terms-of-service toggle. For email sign-up, LaunchRegisterAsync requires a non-blank email, a
 * non-blank password equal to its confirmation, and a selected terms toggle. External-provider
 * sign-up skips all of these checks, including the terms. The email registration call sends the
 * credentials both as arguments and nested under a "user" entry.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using TordaRix.Droid;
using TordaRix.Droid.UI;
using SweetApp.Api;
using SweetApp.Droid.Main;
using System.Collections.Generic;
using System.Threading.Tasks;
using static Android.Views.View;
using static SweetApp.UI.LegalType;

namespace SweetApp.Droid.Connection
{
	public class RegisterFragment : BaseLoginRegisterFragment
	{
		TintEditText _emailEditText;
		TintEditText _passwordEditText;
		TintEditText _passwordConfEditText;
		/// <summary>
		/// Its Selected state is the only record of whether the terms were accepted, and it is
		/// checked only on the email path.
		/// </summary>
		TintButton _tosButton;
		/// <summary>
		/// A TintButton despite its name; tapping it opens the legal screen rather than toggling
		/// acceptance.
		/// </summary>
		TintButton _tosTextView;

		protected override string TAG => "X:" + typeof(RegisterFragment).Name;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			HasOptionsMenu = false;

			View view = inflater.Inflate(Resource.Layout.fragment_register, container, false);

			// Background
			ViewGroup layContent = view.FindViewById<ViewGroup>(Resource.Id.contentPanel);
			layContent.Background = new GradientDrawable(GradientDrawable.Orientation.BottomTop,
			                                             new int[] { Resources.GetColorCompat(Resource.Color.primary_grad_start, Activity.Theme),
			                                                         Resources.GetColorCompat(Resource.Color.primary_grad_end, Activity.Theme) });
			// Title
			TintTextView tvTitle = view.FindViewById<TintTextView>(Resource.Id.title);
			tvTitle.Typeface = Fonts.BelloPro;

			// Fb button
			Button btFBLogin = (Button)view.FindViewById(Resource.Id.fbLogin);
			btFBLogin.Click += (fbSender, fbE) =>
			{
				LaunchRegisterAsync(TordaRix.OAuth.OAuthService.ExternalProviderType.Facebook).Forget();
			};

			// Google button
			Button btGoogleLogin = (Button)view.FindViewById(Resource.Id.googleLogin);
			btGoogleLogin.Click += (fbSender, fbE) =>
			{
				LaunchRegisterAsync(TordaRix.OAuth.OAuthService.ExternalProviderType.Google).Forget();
			};

			// Fields
			_emailEditText = (TintEditText)view.FindViewById(Resource.Id.email);
			_passwordEditText = (TintEditText)view.FindViewById(Resource.Id.password);
			_passwordConfEditText = (TintEditText)view.FindViewById(Resource.Id.passwordConf);

			// On keypress on passwd
			// Cf https://stackoverflow.com/questions/4916510/android-looping-through-edittext-elements/4916569#4916569
			_passwordConfEditText.KeyPress += (sender, e) =>
			{
				if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
				{
					LaunchRegisterAsync().Forget();
				}
				else
				{
					e.Handled = false;
				}
			};

			// TOS
			_tosButton = view.FindViewById<TintButton>(Resource.Id.tosButton);
			// Each tap flips Selected, so two taps return it to not accepted.
			_tosButton.Click += (sender, e) => _tosButton.Selected = !_tosButton.Selected;
			_tosTextView = view.FindViewById<TintButton>(Resource.Id.tosText);
			_tosTextView.Click += (sender, e) =>
			{
				Intent intent = LegalActivity.CreateIntent(Activity, TOS);
				StartActivity(intent);
			};

			string tosText = _.s(Resource.String.i_agree_to_tos);
			// The string resource holds HTML markup, converted with legacy mode so its tags render
			// as styled text in the button.
			var spanned = HtmlCompat.FromHtml(tosText, FromHtmlOptions.ModeLegacy);
			_tosTextView.SetText(spanned, TextView.BufferType.Spannable);

			// Register Button
			Button btLogin = (Button)view.FindViewById(Resource.Id.loginButton);
			// This is the register action, despite the variable name; it runs the same validated
			// flow as Enter in the confirmation field.
			btLogin.Click += (sender, e) =>
			{
				LaunchRegisterAsync().Forget();
			};

			// Login Button
			Button btAccount = (Button)view.FindViewById(Resource.Id.accountButton);

			string text = _.s(Resource.String.already_have_account);
			SpannableString content = new SpannableString(text);
			content.SetSpan(new UnderlineSpan(), 0, text.Length, 0);

			btAccount.SetText(content, TextView.BufferType.Spannable);

			btAccount.Click += (sender, e) =>
			{
				// Replaces this screen with a new LoginFragment and adds no back stack entry,
				// mirroring how login opens this screen.
				FragmentTransaction transaction = FragmentManager.BeginTransaction();
				transaction.SetCustomAnimations(Resource.Animation.slide_in_up, Resource.Animation.slide_out_down);
				transaction.Replace(Resource.Id.connection_fragment_container, new LoginFragment());
				transaction.Commit();
			};

			return view;
		}

		protected override void ShowDialog()
		{
			ShowDialog(Resource.String.signing_up_message);
		}

		protected async override Task LaunchInternalRequestAsync(string email, string password)
		{
			Dictionary<string, object> extraArgs = new Dictionary<string, object>
			{
				{   "user", new Dictionary<string, string>
					{
						{ "email", email },
						{ "password", password }
					}
				}
			};

			// Exceptions are not caught here, so the base class can map them to error messages.
			await CurrentUserManager.Instance.RegisterAsync(email, password, extraArgs);
		}

		private async Task LaunchRegisterAsync(TordaRix.OAuth.OAuthService.ExternalProviderType? provider = null)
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
				if (string.IsNullOrWhiteSpace(email))
				{
					Toast.MakeText(Activity, Resource.String.please_enter_email_message, ToastLength.Short).Show();
					return;
				}

				password = _passwordEditText.Text;
				var confirmation = _passwordConfEditText.Text;
				// Equals is an exact, case-sensitive comparison; "Secret1" against "secret1" or
				// "Secret1 " shows the mismatch toast. A blank password is rejected with the same
				// message.
				if (string.IsNullOrWhiteSpace(password) || !password.Equals(confirmation))
				{
					Toast.MakeText(Activity, Resource.String.passwords_wrong_message, ToastLength.Short).Show();
					return;
				}

				// Checked last, so any missing email or password is reported before the terms
				// toggle.
				if (!_tosButton.Selected)
				{
					Toast.MakeText(Activity, Resource.String.tos_not_accepted, ToastLength.Short).Show();
					return;
				}
			}

			// Create dialog, do login, display error
			await LaunchGenericRequestAsync(email, password, provider);
		}
	}
}
