// Stand-in for the system side of activities (android.app.ActivityThread and the activity manager): the back stack of
// activities, intent resolution over the app's [Activity]/[IntentFilter]/[Service] classes, launch and finish in
// Android's lifecycle order, and results back to the caller. Intents no app class handles (pickers, camera, browser,
// share sheets) wait in External for the stand-in device to answer.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.App
{
    public static class ActivityThread
    {
        static readonly List<Activity> Stack = new List<Activity>();
        static readonly List<ExternalRequest> Requests = new List<ExternalRequest>();

        /// <summary>The activities, bottom first; the last one is in front.</summary>
        public static IReadOnlyList<Activity> Activities => Stack;

        /// <summary>Intents started for which the app has no class, oldest first.</summary>
        public static IReadOnlyList<ExternalRequest> External => Requests;

        public sealed class ExternalRequest
        {
            internal ExternalRequest(Activity caller, Fragment fragment, Intent intent, int requestCode) { Caller = caller; Fragment = fragment; Intent = intent; RequestCode = requestCode; }
            public Activity Caller { get; }
            internal Fragment Fragment { get; }
            public Intent Intent { get; }
            public int RequestCode { get; }

            /// <summary>Answers the request as the other app would: the caller gets OnActivityResult if it asked for one.</summary>
            public void Answer(Result resultCode, Intent data)
            {
                Requests.Remove(this);
                if (RequestCode >= 0 && !Caller.IsDestroyed) Caller.DeliverResult(Fragment, RequestCode, resultCode, data);
            }
        }

        static IEnumerable<Type> Components(Type baseType) =>
            ResourceIdManager.AppAssemblies.SelectMany(a => a.GetTypes()).Where(t => baseType.IsAssignableFrom(t) && !t.IsAbstract);

        static bool Matches(IntentFilterAttribute filter, Intent intent)
        {
            bool Mime(string m) => m == intent.Type || m.EndsWith("/*") && intent.Type?.StartsWith(m.TrimEnd('*')) == true;
            var schemes = (filter.DataSchemes ?? new string[0]).Concat(filter.DataScheme == null ? new string[0] : new[] { filter.DataScheme }).ToList();
            var mimes = (filter.DataMimeTypes ?? new string[0]).Concat(filter.DataMimeType == null ? new string[0] : new[] { filter.DataMimeType }).ToList();
            // Here an intent's default category is accepted even when the filter does not declare
            // it. Android requires an activity's filter to list the default category before an
            // implicit StartActivity can reach it.
            return filter.Actions.Contains(intent.Action)
                && intent.Categories.All(c => c == Intent.CategoryDefault || filter.Categories?.Contains(c) == true)
                && (mimes.Count == 0 ? intent.Type == null : mimes.Any(Mime))
                && (schemes.Count == 0 ? intent.Data == null || intent.Type != null : intent.Data != null && schemes.Contains(intent.Data.Scheme)
                    && (filter.DataHost == null || filter.DataHost == intent.Data.Host) && (filter.DataPath == null || filter.DataPath == intent.Data.Path));
        }

        /// <summary>The app's class an intent starts: its explicit class, else the first whose [IntentFilter] matches.</summary>
        internal static Type Resolve(Intent intent, Type baseType)
        {
            if (intent.Component != null) return intent.Component;
            if (intent.ComponentClassName != null) return Components(baseType).FirstOrDefault(t => t.FullName == intent.ComponentClassName);
            if (intent.Action == null) return null;
            // The first matching class is taken. Android shows a chooser when several activities
            // match and no default is set.
            return Components(baseType).FirstOrDefault(t => t.GetCustomAttributes(typeof(IntentFilterAttribute), false).Cast<IntentFilterAttribute>().Any(f => Matches(f, intent)));
        }

        /// <summary>The app's class for the intent, else the device's camera or gallery, which answer through `pick`; a send also finds the device's messaging app.</summary>
        internal static IList<ResolveInfo> Query(Intent intent) =>
            (Resolve(intent, typeof(Activity)) is Type t ? new[] { new ResolveInfo(new ActivityInfo(Application.Context.PackageName, t.FullName)) }
            : intent.Action == Provider.MediaStore.ActionImageCapture || intent.Action == Intent.ActionPick ? new[] { new ResolveInfo(new ActivityInfo("com.android.camera", intent.Action)) }
            : new ResolveInfo[0]).Concat(intent.Action == Intent.ActionSend ? new[] { new ResolveInfo(new ActivityInfo("com.android.messaging", intent.Action)) } : new ResolveInfo[0]).ToList();

        internal static void Start(Context from, Intent intent, int requestCode, Fragment fragment)
        {
            var caller = from as Activity;
            new Handler(Looper.MainLooper).Post(() =>
            {
                var type = Resolve(intent, typeof(Activity));
                // An intent that no app class resolves is queued in External instead of failing.
                // Android's StartActivity throws ActivityNotFoundException when no activity on the
                // device handles the intent.
                if (type == null)
                {
                    Log.Info("ActivityManager", "No app activity for " + intent + ": waiting for the device");
                    Requests.Add(new ExternalRequest(caller ?? Stack.LastOrDefault(), fragment, intent, requestCode));
                    return;
                }
                Launch(type, intent, caller, requestCode, fragment);
            });
        }

        static void Launch(Type type, Intent intent, Activity caller, int requestCode, Fragment fragment)
        {
            var mode = ((ActivityAttribute)Attribute.GetCustomAttribute(type, typeof(ActivityAttribute)))?.LaunchMode ?? LaunchMode.Multiple;
            var existing = Stack.LastOrDefault(a => a.GetType() == type && !a.IsFinishing);
            var top = Stack.LastOrDefault();
            if (intent.Flags.HasFlag(ActivityFlags.ClearTask) && intent.Flags.HasFlag(ActivityFlags.NewTask)) existing = null;
            if ((existing != null && (mode == LaunchMode.SingleTask || mode == LaunchMode.SingleInstance || intent.Flags.HasFlag(ActivityFlags.ClearTop)))
                || (existing != null && existing == top && (mode == LaunchMode.SingleTop || intent.Flags.HasFlag(ActivityFlags.SingleTop))))
            {
                var reuse = mode != LaunchMode.Multiple || intent.Flags.HasFlag(ActivityFlags.SingleTop);
                foreach (var above in Stack.Skip(Stack.IndexOf(existing) + (reuse ? 1 : 0)).Reverse().ToList()) Remove(above);
                if (reuse)
                {
                    existing.Intent = intent;
                    if (existing.State < 3) { if (existing.State < 2) existing.Start(); existing.Resume(); }
                    else { existing.Pause(); existing.Resume(); }
                    return;
                }
            }
            if (intent.Flags.HasFlag(ActivityFlags.ClearTask) && intent.Flags.HasFlag(ActivityFlags.NewTask))
                foreach (var old in Stack.AsEnumerable().Reverse().ToList()) Remove(old);

            top = Stack.LastOrDefault();
            var activity = (Activity)Activator.CreateInstance(type);
            activity.Intent = intent;
            activity.Caller = caller;
            activity.CallerFragment = fragment;
            activity.RequestCode = requestCode;
            if (top != null && top.State == 3) top.Pause();
            Stack.Add(activity);
            // Launches always pass null saved state. Android passes the saved Bundle when it
            // recreates an activity.
            activity.Create(null);
            if (activity.IsFinishing) return;
            activity.Start();
            activity.Resume();
            if (top != null && Stack.Contains(top) && top.State == 2) top.Stop();
        }

        static void Remove(Activity activity)
        {
            if (activity.State == 3) activity.Pause();
            if (activity.State == 2) activity.Stop();
            Stack.Remove(activity);
            if (activity.State >= 0) activity.Destroy();
        }

        /// <summary>Finishes the activity; the one below comes back, after its result if it asked for one.</summary>
        internal static void Finish(Activity activity)
        {
            if (!Stack.Contains(activity)) { if (activity.State >= 0) activity.Destroy(); return; }
            var wasTop = Stack.Last() == activity;
            if (activity.State == 3) activity.Pause();
            Stack.Remove(activity);
            if (activity.RequestCode >= 0 && activity.Caller != null && Stack.Contains(activity.Caller))
                activity.Caller.DeliverResult(activity.CallerFragment, activity.RequestCode, activity.ResultCode, activity.ResultData);
            var next = Stack.LastOrDefault();
            if (wasTop && next != null)
            {
                if (next.State < 2) next.Start();
                next.Resume();
            }
            if (activity.State == 2) activity.Stop();
            activity.Destroy();
        }

        /// <summary>No app registers receivers; the media store reads the Pictures folder itself, so a scan request has nothing to add.</summary>
        internal static void Broadcast(Context context, Intent intent)
        {
            Log.Info("ActivityManager", "Broadcast " + intent + ": no receiver");
        }

        internal static ComponentName StartService(Context context, Intent intent)
        {
            var type = Resolve(intent, typeof(Service));
            if (type == null) return null;
            // Each call builds a new service instance and runs only OnStartCommand, always with
            // start id 1. Android reuses a running service, calls OnCreate once first, and gives
            // each start a new id.
            new Handler(Looper.MainLooper).Post(() =>
            {
                ((Service)Activator.CreateInstance(type)).OnStartCommand(intent, 0, 1);
            });
            return new ComponentName(context.PackageName, type.FullName);
        }
    }
}
