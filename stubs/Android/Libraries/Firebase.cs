// Stand-in for Xamarin.Firebase (app, instance id, messaging) on a device without Google's servers: the instance id
// token is made on the device and kept in its preferences (RefreshToken rotates it); a push message is an intent with the action
// com.google.firebase.MESSAGING_EVENT and the message data as extras, which the app's messaging service receives
// (the stand-in device starts it with Context.StartService).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;

namespace Firebase
{
    public class FirebaseApp : Java.Lang.Object
    {
        public static FirebaseApp Instance { get; private set; }
        public static FirebaseApp InitializeApp(Context context) => Instance ??= new FirebaseApp();
    }
}

namespace Firebase.Iid
{
    public class FirebaseInstanceId : Java.Lang.Object
    {
        public static FirebaseInstanceId Instance => Firebase.FirebaseApp.Instance == null
            ? throw new Java.Lang.IllegalStateException("Default FirebaseApp is not initialized in this process. Make sure to call FirebaseApp.initializeApp(Context) first.")
            : new FirebaseInstanceId();

        /// <summary>This device's registration token, made once and kept in the app's preferences.</summary>
        public string Token
        {
            get
            {
                var prefs = Application.Context.GetSharedPreferences("com.google.android.gms.appid", FileCreationMode.Private);
                var token = prefs.GetString("token", null);
                if (token == null) prefs.Edit().PutString("token", token = Guid.NewGuid().ToString("N")).Commit();
                return token;
            }
        }

        /// <summary>For the stand-in device: Firebase rotates this device's token and tells the app's INSTANCE_ID_EVENT service.</summary>
        public static ComponentName RefreshToken()
        {
            Firebase.FirebaseApp.InitializeApp(Application.Context);
            Application.Context.GetSharedPreferences("com.google.android.gms.appid", FileCreationMode.Private).Edit().Remove("token").Commit();
            return Application.Context.StartService(new Intent("com.google.firebase.INSTANCE_ID_EVENT"));
        }
    }

    public class FirebaseInstanceIdService : Service
    {
        public virtual void OnTokenRefresh() { }

        public override StartCommandResult OnStartCommand(Intent intent, int flags, int startId)
        {
            OnTokenRefresh();
            return StartCommandResult.NotSticky;
        }
    }
}

namespace Firebase.Messaging
{
    public class RemoteMessage : Java.Lang.Object
    {
        internal RemoteMessage(Bundle extras)
        {
            foreach (var key in extras?.KeySet() ?? new string[0])
                if (key == "from") From = extras.GetString(key);
                else if (!key.StartsWith("gcm.notification.")) Data[key] = extras.Get(key)?.ToString();
            if (extras?.ContainsKey("gcm.notification.body") == true || extras?.ContainsKey("gcm.notification.title") == true)
                _notification = new Notification(extras.GetString("gcm.notification.title"), extras.GetString("gcm.notification.body"));
        }

        readonly Notification _notification;
        public string From { get; }
        public IDictionary<string, string> Data { get; } = new Dictionary<string, string>();
        public Notification GetNotification() => _notification;

        public class Notification : Java.Lang.Object
        {
            internal Notification(string title, string body) { Title = title; Body = body; }
            public string Title { get; }
            public string Body { get; }
        }
    }

    public class FirebaseMessagingService : Service
    {
        public virtual void OnMessageReceived(RemoteMessage message) { }

        public override StartCommandResult OnStartCommand(Intent intent, int flags, int startId)
        {
            OnMessageReceived(new RemoteMessage(intent?.Extras));
            return StartCommandResult.NotSticky;
        }
    }
}
