/*
 * Contains the two Firebase services of the app. The messaging service logs each incoming message
 * and starts a background refresh of the current user's dynamic data. The instance-ID service
 * exposes the device's Firebase token, initializing Firebase on demand. When the token refreshes,
 * it sends the token and the telephony device ID to the server, but only while a user is signed
 * in.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Util;
using Android.Telephony;
using Firebase.Iid;
using Firebase.Messaging;
using TordaRix.Droid;
using SweetApp.Api;

namespace SweetApp.Droid
{
	[Service]
	[IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
	public class MyFirebaseMessagingService : FirebaseMessagingService
	{
		private static string TAG = typeof(MyFirebaseMessagingService).Name;

		public override void OnMessageReceived(RemoteMessage message)
		{
			Log.Debug(TAG, "From: " + message.From);

			// Every message starts the data refresh below, whatever its payload.
			if (message.Data.Count > 0)
			{
				Log.Debug(TAG, "Message data payload: " + message.Data);
			}

			if (message.GetNotification() != null)
			{
				Log.Debug(TAG, "Message Notification Body: " + message.GetNotification().Body);
			}

			CurrentUserManager.Instance.UpdateDynamicDataAsync().Forget();
		}

		// Builds a one-shot notification that opens MainActivity with ClearTop. It always uses
		// notification id 0, so each one replaces the previous.
		void SendNotification(string messageBody)
		{
			var intent = new Intent(this, typeof(Main.MainActivity));
			intent.AddFlags(ActivityFlags.ClearTop);
			var pendingIntent = PendingIntent.GetActivity(this, 0 /* Request code */, intent, PendingIntentFlags.OneShot);

			var notificationBuilder = new Notification.Builder(this)
										  .SetSmallIcon(Resource.Drawable.sweet_fingers)
										  .SetContentTitle("Sweet")
										  .SetContentText(messageBody)
										  .SetAutoCancel(true)
										  .SetContentIntent(pendingIntent);

			var notificationManager = NotificationManager.FromContext(this);
			notificationManager.Notify(0, notificationBuilder.Build());
		}
	}

	[Service]
	[IntentFilter(new[] { "com.google.firebase.INSTANCE_ID_EVENT" })]
	public class MyFirebaseInstanceIDService : FirebaseInstanceIdService
	{
		private static string TAG = typeof(MyFirebaseInstanceIDService).Name;

		// Reading the token throws IllegalStateException when Firebase is not initialized. The
		// getter then initializes with the app context, retries once, and returns null if it fails
		// again.
		public static string Token
		{
			get
			{
				try
				{
					return FirebaseInstanceId.Instance.Token;
				}
				catch (Java.Lang.IllegalStateException)
				{
					try
					{
						Firebase.FirebaseApp.InitializeApp(Toolbox.Context);
						return FirebaseInstanceId.Instance.Token;
					}
					catch (Java.Lang.IllegalStateException)
					{
						return null;
					}
				}
			}
		}

		public override void OnTokenRefresh()
		{
			var refreshedToken = FirebaseInstanceId.Instance.Token;
			Log.Debug(TAG, "Refreshed token received");
			// Registration runs without waiting; its failures are logged inside
			// SendRegistrationToServer.
			SendRegistrationToServer(Toolbox.Context, refreshedToken).Forget();
		}

		// Does nothing when no user is signed in. Registration failures are logged, not rethrown.
		// Failures while creating the client sit outside the try and surface in the returned task.
		public static async Task SendRegistrationToServer(Context context, string token)
		{
			if (CurrentUserManager.Instance.CurrentUser != null)
			{
				var client = await CurrentUserManager.Instance.NewAuthenticatedClientAsync();
				try
				{
					var devid = TelephonyManager.FromContext(context).DeviceId;
					await client.RegisterFCMDevice(token, devid);
				}
				catch (System.Exception ex)
				{
					Log.Debug(TAG, "Error while registering new device on FCM" + "\n" + "Exception : " + ex);
				}
			}
		}
	}
}
