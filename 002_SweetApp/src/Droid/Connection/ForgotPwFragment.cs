/*
 * Password-reset screen with a single email field. Pressing Enter in the field or tapping the
 * reset button checks the email and sends a reset request through ApiHelper.ProcessWSCall, which
 * manages the HUD. On success the screen pops back; the cancel button pops back without sending.
 */
using Android.App;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using TordaRix.Droid;
using TordaRix.Droid.UI;
using SweetApp.Api;
using System;
using System.Threading.Tasks;
using static Android.Views.View;

namespace SweetApp.Droid.Connection
{
	public class ForgotPwFragment : Fragment
	{
		TintEditText _emailEditText;

		protected string TAG => "X:" + typeof(ForgotPwFragment).Name;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			HasOptionsMenu = false;

			View view = inflater.Inflate(Resource.Layout.fragment_forgot_pw, container, false);

			// Background
			ViewGroup layContent = view.FindViewById<ViewGroup>(Resource.Id.contentPanel);
			layContent.Background = new GradientDrawable(GradientDrawable.Orientation.TlBr,
			                                             new int[] { Resources.GetColorCompat(Resource.Color.primary_grad_start, Activity.Theme),
			                                                         Resources.GetColorCompat(Resource.Color.primary_grad_end, Activity.Theme) });
			// Fields
			_emailEditText = view.FindViewById<TintEditText>(Resource.Id.email);

			// On keypress on email
			// Cf https://stackoverflow.com/questions/4916510/android-looping-through-edittext-elements/4916569#4916569
			_emailEditText.KeyPress += (sender, e) =>
			{
				// Only the Enter key-down sends, so the matching key-up does not send a second
				// time. Every other key event is marked unhandled so the field still processes
				// normal typing.
				if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
				{
					TrySendAsync().Forget();
				}
				else
				{
					e.Handled = false;
				}
			};

			// Send reset Button
			Button btReset = view.FindViewById<Button>(Resource.Id.resetButton);
			btReset.Click += (sender, e) =>
			{
				TrySendAsync().Forget();
			};

			// Cancel reset Button
			Button btCancel = view.FindViewById<Button>(Resource.Id.cancelButton);
			btCancel.Click += (sender, e) =>
			{
				Activity.OnBackPressed();
			};

			return view;
		}

		private async Task TrySendAsync()
		{
			// Hide keyboard
			Activity.HideKeyboard();
			// Candidate email address
			string email = _emailEditText.Text;
			// Empty or whitespace-only input stops here with a toast, and no request is made.
			if (string.IsNullOrWhiteSpace(email))
			{
				Toast.MakeText(Activity, Resource.String.please_enter_email_message, ToastLength.Short).Show();
				return;
			}

			// Launch an HUD dialog
			if (await ApiHelper.ProcessWSCall(Activity, ApiHelper.HudShowOption.ShowDismiss,
				                         /* Not used */"",
				                         /* WS Action*/async (ApiClient client) =>
				                         {
					                         // The field text is sent exactly as typed, without
					                         // trimming.
					                         await client.ResetPasswordAsync(email);
				                         },
				                         /* Error action */null))
			{
				// Going back happens only when ProcessWSCall returns true. Otherwise the form
				// stays open with the email intact for another attempt.
				Activity.OnBackPressed();
			}
		}
	}
}
