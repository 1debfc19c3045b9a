// Stand-in for android.app notifications: a posted notification is listed in NotificationManager.Active (for the
// stand-in device) with its title, text and the PendingIntent a tap sends.
using System.Collections.Generic;
using System.Linq;
using Android.Content;

namespace Android.App
{
    [System.Flags]
    public enum PendingIntentFlags { OneShot = 1073741824, NoCreate = 536870912, CancelCurrent = 268435456, UpdateCurrent = 134217728 }

    public sealed class PendingIntent : Java.Lang.Object
    {
        readonly Context _context;
        PendingIntent(Context context, Intent intent) { _context = context; Intent = intent; }
        internal Intent Intent { get; }
        /// <summary>
        /// The request code and flags are ignored and each call gives a new PendingIntent, whereas
        /// Android hands back the matching one for an equal intent and request code.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(context, intent);
        /// <summary>Starts the activity, as a tap on the notification does.</summary>
        public void Send() { _context.StartActivity(Intent); }
    }

    public class Notification : Java.Lang.Object
    {
        public string Title { get; private set; }
        public string Text { get; private set; }
        public int Icon { get; private set; }

        public class Builder : Java.Lang.Object
        {
            readonly Notification _notification = new Notification();
            public Builder(Context context) { }
            public Builder SetSmallIcon(int icon) { _notification.Icon = icon; return this; }
            public Builder SetContentTitle(string title) { _notification.Title = title; return this; }
            public Builder SetContentText(string text) { _notification.Text = text; return this; }
            public Builder SetAutoCancel(bool autoCancel) => this;
            /// <summary>
            /// The intent is dropped, so the Notification keeps none.
            /// </summary>
            public Builder SetContentIntent(PendingIntent intent) => this;
            public Notification Build() => _notification;
        }
    }

    public class NotificationManager : Java.Lang.Object
    {
        static readonly NotificationManager Instance = new NotificationManager();
        static readonly Dictionary<int, Notification> Posted = new Dictionary<int, Notification>();

        public static NotificationManager FromContext(Context context) => Instance;

        /// <summary>The notifications shown, by id (stand-in: read by the device).</summary>
        public static IReadOnlyDictionary<int, Notification> Active => Posted;

        public void Notify(int id, Notification notification) { lock (Posted) Posted[id] = notification; }
        public void Cancel(int id) { lock (Posted) Posted.Remove(id); }
    }
}
