// Stand-in for android.content.pm: the package manager of the stand-in device (a camera, the app's own activities)
// and the manifest enums the [Activity] attributes use.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;

namespace Android.Content.PM
{
    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1, User = 2, Sensor = 4 }

    public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }

    public enum Permission { Denied = -1, Granted = 0 }

    [Flags]
    public enum PackageInfoFlags { Activities = 1, MatchDefaultOnly = 65536 }

    public class ActivityInfo : Java.Lang.Object
    {
        public ActivityInfo(string packageName, string name) { PackageName = packageName; Name = name; }
        public string PackageName { get; }
        public string Name { get; }
    }

    public class ResolveInfo : Java.Lang.Object
    {
        public ResolveInfo(ActivityInfo activityInfo) { ActivityInfo = activityInfo; }
        public ActivityInfo ActivityInfo { get; }
    }

    public class PackageManager : Java.Lang.Object
    {
        internal static readonly PackageManager Instance = new PackageManager();
        public const string FeatureCamera = "android.hardware.camera";
        public const string FeatureCameraAny = "android.hardware.camera.any";

        /// <summary>The stand-in device has a camera (the device answers its intents).</summary>
        public bool HasSystemFeature(string name) => name == FeatureCamera || name == FeatureCameraAny;

        /// <summary>The app's own activities that handle the intent; no other apps are installed.</summary>
        public IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags) => ActivityThread.Query(intent);
    }
}
