// Stand-in for Android.OS (Mono.Android): Build, Bundle, SystemClock, IBinder, IParcelable, Environment.
using System;
using System.Collections.Generic;

namespace Android.OS
{
    public enum BuildVersionCodes
    {
        JellyBeanMr1 = 17, Kitkat = 19, Lollipop = 21, M = 23, N = 24, O = 26, P = 28
    }

    public static class Build
    {
        public const string Model = "stand-in device";

        public static class VERSION
        {
            /// <summary>The stand-in device runs the latest API level the code tests for.</summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.P;
        }
    }

    public interface IParcelable : Android.Runtime.IJavaObject { }

    public interface IBinder : Android.Runtime.IJavaObject { }

    public sealed class Binder : Java.Lang.Object, IBinder { }

    /// <summary>A key-value map, as Android's Bundle.</summary>
    public class Bundle : Java.Lang.Object, IParcelable
    {
        readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public Bundle() { }
        public Bundle(Bundle other) { foreach (var pair in other._values) _values[pair.Key] = pair.Value; }

        public ICollection<string> KeySet() => _values.Keys;
        public int Size() => _values.Count;
        public bool ContainsKey(string key) => _values.ContainsKey(key);
        public void Remove(string key) { _values.Remove(key); }
        public object Get(string key) => _values.TryGetValue(key, out var v) ? v : null;
        internal void Put(string key, object value) { _values[key] = value; }
        T Get<T>(string key, T defaultValue) => _values.TryGetValue(key, out var v) && v is T t ? t : defaultValue;

        public void PutString(string key, string value) { Put(key, value); }
        public void PutInt(string key, int value) { Put(key, value); }
        public void PutLong(string key, long value) { Put(key, value); }
        public void PutBoolean(string key, bool value) { Put(key, value); }
        public string GetString(string key) => Get<string>(key, null);
        public string GetString(string key, string defaultValue) => Get(key, defaultValue);
        public int GetInt(string key) => Get(key, 0);
        public int GetInt(string key, int defaultValue) => Get(key, defaultValue);
        public long GetLong(string key) => Get(key, 0L);
        public long GetLong(string key, long defaultValue) => Get(key, defaultValue);
        public bool GetBoolean(string key) => Get(key, false);
        public bool GetBoolean(string key, bool defaultValue) => Get(key, defaultValue);
        public int[] GetIntArray(string key) => Get<int[]>(key, null);
        public string[] GetStringArray(string key) => Get<string[]>(key, null);
        public Java.Lang.Object GetParcelable(string key) => Get<Java.Lang.Object>(key, null);
    }

    public static class SystemClock
    {
        public static long ElapsedRealtimeNanos() => System.Environment.TickCount64 * 1000000;
    }
}

namespace Android.OS
{
    /// <summary>The device's shared storage: the "external" folder in its data folder.</summary>
    public static class Environment
    {
        public const string DirectoryPictures = "Pictures";
        public static Java.IO.File GetExternalStoragePublicDirectory(string type) => Folder(type);

        static Java.IO.File Folder(string type)
        {
            var path = System.IO.Path.Combine(Android.App.Application.Context.DataDir.Path, "external", type ?? "");
            System.IO.Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }
    }
}
