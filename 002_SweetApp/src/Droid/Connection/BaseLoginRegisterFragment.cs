/*
 * Abstract base for the login and register screens. Each subclass supplies a log tag, a
 * progress-dialog message and the email/password request, and shares one request flow,
 * LaunchGenericRequestAsync. That flow hides the keyboard, runs either the subclass request or an
 * external-provider login, then refreshes user data. It maps each exception type to an error
 * string resource and always hides the dialog. On success it registers the push token and opens
 * the first-loop or main activity. On failure it reuses or creates the HUD dialog to show the
 * error.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.CustomTabs;
using Android.Support.CustomTabs.Chromium.SharedUtilities;
using Android.Util;
using TordaRix.Django;
using TordaRix.Droid;
using TordaRix.OAuth;
using static TordaRix.OAuth.OAuthService;
using Newtonsoft.Json;
using SweetApp.Api;
using SweetApp.Droid.Components;
using SweetApp.Droid.Connection.FirstLoop;
using SweetApp.Droid.Main;
using SweetApp.Model.Users;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Auth;

namespace SweetApp.Droid.Connection
{
	public abstract class BaseLoginRegisterFragment : Fragment
	{
		/// <summary>
		/// Created in OnCreate, then bound in OnStart and unbound in OnStop, so the binding lasts
		/// only while the fragment is started.
		/// </summary>
		CustomTabActivityHelper _customTabActivityHelper;

		protected abstract string TAG { get; }

		protected abstract void ShowDialog();

		protected abstract Task LaunchInternalRequestAsync(string email, string password);

		#region OAuth Sugar

		/// <summary>
		/// Passed as a callback to the external login. It posts to the UI thread so it can be
		/// called from any thread, and does nothing once the fragment has no Activity.
		/// </summary>
		protected void DisplayExternalLoginUI(OAuth2Authenticator oAuth)
		{
			Activity?.RunOnUiThread(() =>
			{
				Intent intent = oAuth.GetUI(Activity);
				StartActivity(intent);
			});
		}

		#endregion

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			_customTabActivityHelper = new CustomTabActivityHelper();
		}

		public override void OnStart()
		{
			base.OnStart();

			_customTabActivityHelper.BindCustomTabsService(Activity);
		}

		public override void OnStop()
		{
			base.OnStop();

			_customTabActivityHelper.UnbindCustomTabsService(Activity);
		}

		#region Dialog management

		/// <summary>
		/// Set by ShowDialog and cleared by HideDialog. The error path below reuses it, or creates
		/// a new one when it is null.
		/// </summary>
		protected HUDDialogFragment CurrentDialog { get; set; }

		protected void ShowDialog(int messageId)
		{
			Activity?.RunOnUiThread(() =>
			{
				CurrentDialog = new HUDDialogFragment(_.s(messageId), true)
				{
					Cancelable = false
				};
				CurrentDialog.Show(Activity.FragmentManager);
			});
		}

		/// <summary>
		/// If Dismiss throws, the exception is logged and CurrentDialog keeps its reference, so the
		/// error path reuses that dialog instead of opening a second one.
		/// </summary>
		protected void HideDialog()
		{
			Activity?.RunOnUiThread(() =>
			{
				try
				{
					if (CurrentDialog != null)
					{
						CurrentDialog.Dismiss();
						CurrentDialog = null;
					}
				}
				catch (Java.Lang.IllegalStateException ex)
				{
					Log.Error(TAG, "Cannot dismiss Dialog : " + ex.ToString());
				}
			});
		}

		#endregion

		protected async Task LaunchGenericRequestAsync(string email = null, string password = null, ExternalProviderType? provider = null)
		{
			// Zero means success. Each catch block sets a string resource ID, which both selects
			// the failure branch below and supplies the message shown.
			int errMsgId = 0;
			UserProfilePrivate profile = null;

			Activity.HideKeyboard();
			try
			{
				// The internal path shows its dialog before the request. The external path passes
				// ShowDialog as a callback, so the provider flow decides when the dialog appears.
				if (provider == null)
				{
					ShowDialog();
					await LaunchInternalRequestAsync(email, password);
				}
				else
				{
					await CurrentUserManager.Instance.LoginExternalAndGetCurrentUserAsync((ExternalProviderType)provider,
					                                                                      DisplayExternalLoginUI,
					                                                                      ShowDialog);
				}
				// Read before the refresh. If the refresh then throws, profile is non-null but
				// errMsgId is set, so the error branch still runs.
				profile = CurrentUserManager.Instance.CurrentUser;
				await CurrentUserManager.Instance.RefreshFirstUserDataAsync();
			}
			catch (OAuthServiceException ex)
			{
				// Catch blocks go from specific to general. An OAuth service failure is reported
				// as a cancelled login, and the final Exception block catches anything unlisted.
				Log.Error(TAG, "{0}", ex);
				errMsgId = Resource.String.login_canceled;
			}
			catch (DjangoUserManagerException ex)
			{
				Log.Error(TAG, "{0}", ex);
				errMsgId = Resource.String.login_error;
			}
			catch (HttpException ex)
			{
				Log.Error(TAG, "{0}", ex);
				errMsgId = Resource.String.general_internal_error;
			}
			catch (WebException ex)
			{
				Log.Error(TAG, "{0}", ex);
				errMsgId = Resource.String.general_network_error;
			}
			catch (JsonException ex)
			{
				Log.Error(TAG, "{0}", ex);
				errMsgId = Resource.String.general_decode_error;
			}
			catch (Exception ex)
			{
				Log.Error(TAG, "{0}", ex);
				errMsgId = Resource.String.general_unknown_error;
			}
			finally
			{
				// Runs on success too, so the progress dialog is gone before navigation or before
				// the error message is set.
				HideDialog();
			}

			if ((profile != null) && (errMsgId == 0))
			{
				try
				{
					// The registration task is not awaited, so navigation does not wait for it. A
					// synchronous throw is only logged as a warning, and login still proceeds.
					MyFirebaseInstanceIDService.SendRegistrationToServer(Activity, MyFirebaseInstanceIDService.Token).Forget();
				}
				catch (Exception ex)
				{
					Log.Warn(TAG, "Cannot register push token : {0}", ex);
				}

				if (profile.NeedFirstLoop())
				{
					StartFirstLoopActivity();
				}
				else
				{
					StartMainActivity();
				}
			}
			else
			{
				// Whether or not a dialog is still held, it ends up as a cancelable message with
				// no loading indicator.
				if (CurrentDialog == null)
				{
					CurrentDialog = new HUDDialogFragment();
					CurrentDialog.Show(Activity.FragmentManager);
				}
				CurrentDialog.Message = _.s(errMsgId);
				CurrentDialog.Loading = false;
				CurrentDialog.Cancelable = true;
			}

			return;
		}

		private void StartMainActivity()
		{
			Intent intent = new Intent(Activity, typeof(MainActivity));
			// ClearTop plus finishing the current activity keeps the connection screen from
			// returning when the user presses back from the main screen.
			intent.AddFlags(ActivityFlags.ClearTop);
			StartActivity(intent);
			Activity.OverridePendingTransition(Resource.Animation.slide_in_up, Resource.Animation.stay);
			Activity.Finish();
		}

		private void StartFirstLoopActivity()
		{
			Intent intent = new Intent(Activity, typeof(FirstLoopActivity));
			intent.AddFlags(ActivityFlags.ClearTop);
			StartActivity(intent);
			Activity.OverridePendingTransition(Resource.Animation.slide_in_up, Resource.Animation.stay);
			Activity.Finish();
		}
	}
}
