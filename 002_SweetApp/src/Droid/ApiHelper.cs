/*
 * Runs a web-service call from an Android screen and drives a shared progress dialog (HUD) around
 * it. A single semaphore makes calls run one at a time. The caller passes an action that receives
 * a newly created authenticated client. HudShowOption flags decide whether the dialog is shown
 * before the call, dismissed after it, or turned into an error message on failure. Each caught
 * exception type is mapped to a localized message and passed to an optional error callback; the
 * method returns true on success and false on any caught failure.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

using Android.App;
using Android.Util;

using Newtonsoft.Json;

using SweetApp.Api;
using SweetApp.Droid.Components;

using TordaRix.Django;
using TordaRix.OAuth;

using String = TordaRix.Droid._;

using WebException = System.Net.WebException;

namespace SweetApp.Droid
{
    public static class ApiHelper
    {
        private static readonly string TAG = "X:" + typeof(ApiHelper).Name;
        /// <summary>
        /// Taken before the dialog is shown and released either on the success path or in the error
        /// wrapper's finally block, so a second call waits asynchronously until the first has
        /// posted its dialog update.
        /// </summary>
        private static readonly SemaphoreSlim Mutex = new SemaphoreSlim(1);

        public delegate Task WSCallAction(ApiClient oAuth);

        public delegate Task WSCallErrorAction(Exception ex, string message);

        /// <summary>
        /// Combined values work out as ShowDismiss = 1|4|8 = 13, ShowLoading = 1|2|8 = 11 and All =
        /// 15; on failure ShowError wins over Dismiss because the error branch checks it first.
        /// </summary>
        [Flags]
        public enum HudShowOption
        {
            None = 0,
            Show = 1,
            ForceLoading = 2,
            ShowError = 4,
            Dismiss = 8,
            ShowDismiss = Show | ShowError | Dismiss,
            // names the screens use for these combinations
            DoNotShow = None,
            InheritsStyle = Dismiss,
            ShowRefresh = ShowDismiss,
            Once = ShowDismiss,
            ShowLoading = Show | ForceLoading | Dismiss,
            All = ShowDismiss | ForceLoading
        }

        /// <summary>
        /// Static, so a dialog opened by one call can be replaced or dismissed by the next call,
        /// even one from another activity; it is only assigned inside RunOnUiThread callbacks.
        /// </summary>
        private static HUDDialogFragment CurrentDialog { get; set; }

        /// <summary>
        /// Looks up the message resource through the activity before delegating, so unlike the
        /// string overload this one needs a non-null activity.
        /// </summary>
        public static Task<bool> ProcessWSCall(this Activity activity, HudShowOption hudOptions, int messageId, WSCallAction action,
            WSCallErrorAction errorAction = null)
        {
            return ProcessWSCall(activity, hudOptions, activity.GetString(messageId), action, errorAction);
        }

        /// <summary>
        /// Returns true only when the action finished without throwing; a caught failure returns
        /// false after the error callback and dialog update have run.
        /// </summary>
        public static async Task<bool> ProcessWSCall(this Activity activity, HudShowOption hudOptions, string customMessage, WSCallAction action,
                        WSCallErrorAction errorAction = null)
        {
            if (action == null)
                throw new ArgumentNullException(nameof(action));

            // A null, empty or whitespace message falls back to the loading text.
            if (customMessage.IsNullOrWhiteSpace())
                customMessage = String.s(Resource.String.message_loading);

            // await on the current task (or go async) and free the UI thread if this is being used by another call
            await Mutex.WaitAsync();

            // show the DialogHUD
            if (hudOptions.HasFlag(HudShowOption.Show))
            {
                // With a null activity no dialog is shown, and every later UI update is skipped
                // the same way; any visible earlier dialog is closed first so only one HUD is on
                // screen.
                activity?.RunOnUiThread(() =>
                {
                    try
                    {
                        if (CurrentDialog != null && CurrentDialog.IsVisible)
                            CurrentDialog.Dismiss();

                        CurrentDialog = new HUDDialogFragment(customMessage, true)
                        {
                            Cancelable = false
                        };
                        CurrentDialog.Show(activity.FragmentManager);
                    }
                    catch (Java.Lang.IllegalStateException ex)
                    {
                        Log.Error(TAG, "Cannot dismiss Dialog : " + ex);
                    }
                });
            }

            // Wraps the caller's error callback so the dialog is updated and the semaphore
            // released even if that callback throws; such an exception still propagates out of
            // ProcessWSCall afterwards.
            WSCallErrorAction safeErrorAction = async (ex, errorMessage) =>
            {
                Console.WriteLine("{0}", ex);

                try
                {
                    // first dispatch the error to the ex handler
                    if (errorAction != null) await errorAction(ex, errorMessage);
                }
                finally
                {
                    // now, update the UI if the dialog is still being showed
                    if (CurrentDialog != null)
                        activity?.RunOnUiThread(() =>
                        {
                            try
                            {
                                // With ShowError the dialog stays open as a cancelable message
                                // with the spinner stopped; otherwise, with Dismiss, it is closed
                                // and the shared reference cleared.
                                if (hudOptions.HasFlag(HudShowOption.ShowError))
                                {
                                    CurrentDialog.Message = errorMessage;
                                    CurrentDialog.Loading = false;
                                    CurrentDialog.Cancelable = true;
                                }
                                else if (hudOptions.HasFlag(HudShowOption.Dismiss))
                                {
                                    CurrentDialog.Dismiss();
                                    CurrentDialog = null;
                                }
                            }
                            catch (Java.Lang.IllegalStateException ex2)
                            {
                                Log.Error(TAG, "Cannot dismiss Dialog : " + ex2);
                            }
                        });

                    // Runs once the UI update has been posted, not after it has run on the UI
                    // thread.
                    Mutex.Release();
                }
            };

            try
            {
                // call the action
                using (var oAuth = await CurrentUserManager.Instance.NewAuthenticatedClientAsync())
                {
                    // The client is disposed when the using block ends, whether the action
                    // completes or throws.
                    await action(oAuth);
                }

                // dismiss the DialogHUD
                activity?.RunOnUiThread(() =>
                {
                    // Unlike the error path, this dismissal leaves CurrentDialog set, so the next
                    // call's visibility check decides whether it needs closing again.
                    if (CurrentDialog != null && hudOptions.HasFlag(HudShowOption.Dismiss))
                        try
                        {
                            CurrentDialog.Dismiss();
                        }
                        catch (Java.Lang.IllegalStateException ex)
                        {
                            Log.Error(TAG, "Cannot dismiss Dialog : " + ex);
                        }
                });

                Mutex.Release();
                return true;
            }
            catch (OAuthServiceException ex)
            {
                // special case, this user becomes invalid and should do login
                string errorMessage = null;


                // An empty OAuth description gives the unauthorized-user message; otherwise the
                // description is inserted into the connection message.
                var oAuthExDesc = ex.ErrorDescriptionMessage;
                if (string.IsNullOrEmpty(oAuthExDesc)) // or to do logout
                    errorMessage = String.s(Resource.String.alert_message_unauthorized_user);
                else errorMessage = String.sf(Resource.String.alert_message_connection_any, oAuthExDesc);

                await safeErrorAction(ex, errorMessage);
                return false;
            }
            catch (DjangoUserManagerException ex)
            {
                // special case, this user becomes invalid and should do login
                string errorMessage = null;


                // Same pattern as the OAuth case, but an empty description falls back to the
                // generic error message.
                var djExDescMessage = ex.ErrorDescriptionMessage;
                if (string.IsNullOrEmpty(djExDescMessage)) // or to do logout
                    errorMessage = String.s(Resource.String.alert_message_errorgeneric);
                else errorMessage = String.sf(Resource.String.alert_message_connection_any, djExDescMessage);

                await safeErrorAction(ex, errorMessage);
                return false;
            }
            catch (HttpException ex)
            {
                string errorMessage = null;


                // Uses the detail message when present, otherwise the HTTP error text.
                var detailMessage = ex.DetailMessage;
                if (string.IsNullOrEmpty(detailMessage))
                    errorMessage = String.s(Resource.String.exception_http_error);
                else errorMessage = String.sf(Resource.String.alert_message_connection_any, detailMessage);

                await safeErrorAction(ex, errorMessage);
                return false;
            }
            catch (WebException ex)
            {
                var errorMessage = String.s(Resource.String.exception_request_error);
                await safeErrorAction(ex, errorMessage);
                return false;
            }
            catch (JsonException ex)
            {
                var errorMessage = String.s(Resource.String.exception_json_serializer_error);
                await safeErrorAction(ex, errorMessage);
                return false;
            }
            catch (Exception ex)
            {
                // Catch order matters: the specific types above are matched first, and anything
                // else ends here with the generic message and a false result.
                var errorMessage = String.s(Resource.String.exception_generic_error);
                await safeErrorAction(ex, errorMessage);
                return false;
            }
        }
    }
}
