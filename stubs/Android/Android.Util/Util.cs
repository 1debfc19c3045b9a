// Stand-in for Android.Util (Mono.Android): Log (to standard error), DisplayMetrics, TypedValue, IAttributeSet.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android.Util
{
    public static class Log
    {
        /// <summary>
        /// Each method returns 0, whereas Android's Log methods return the number of bytes written.
        /// </summary>
        static void Write(char level, string tag, string message) { Console.Error.WriteLine($"{level}/{tag}: {message}"); }
        static string Format(string format, object[] args) => args == null || args.Length == 0 ? format : string.Format(format, args);
        public static int Debug(string tag, string msg) { Write('D', tag, msg); return 0; }
        public static int Debug(string tag, string format, params object[] args) { Write('D', tag, Format(format, args)); return 0; }
        public static int Info(string tag, string msg) { Write('I', tag, msg); return 0; }
        public static int Info(string tag, string format, params object[] args) { Write('I', tag, Format(format, args)); return 0; }
        public static int Warn(string tag, string msg) { Write('W', tag, msg); return 0; }
        public static int Warn(string tag, string format, params object[] args) { Write('W', tag, Format(format, args)); return 0; }
        public static int Error(string tag, string msg) { Write('E', tag, msg); return 0; }
        public static int Error(string tag, string format, params object[] args) { Write('E', tag, Format(format, args)); return 0; }
    }

    /// <summary>The stand-in device's screen: 1080 x 1920 pixels at 3 pixels per dp.</summary>
    public class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels { get; set; } = 1080;
        public int HeightPixels { get; set; } = 1920;
        public float Density { get; set; } = 3f;
        public float ScaledDensity { get; set; } = 3f;
        public int DensityDpi { get; set; } = 480;
        internal void SetTo(DisplayMetrics other)
        {
            WidthPixels = other.WidthPixels; HeightPixels = other.HeightPixels;
            Density = other.Density; ScaledDensity = other.ScaledDensity; DensityDpi = other.DensityDpi;
        }
    }

    public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2, Pt = 3, In = 4, Mm = 5 }

    public class TypedValue : Java.Lang.Object
    {
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            switch (unit)
            {
                case ComplexUnitType.Dip: return value * metrics.Density;
                case ComplexUnitType.Sp: return value * metrics.ScaledDensity;
                // The pt, in and mm cases scale by DensityDpi, whereas Android scales them by the
                // metrics' xdpi.
                case ComplexUnitType.Pt: return value * metrics.DensityDpi / 72f;
                case ComplexUnitType.In: return value * metrics.DensityDpi;
                case ComplexUnitType.Mm: return value * metrics.DensityDpi / 25.4f;
                default: return value;
            }
        }
    }

    public interface IAttributeSet : Android.Runtime.IJavaObject
    {
        int AttributeCount { get; }
        string GetAttributeName(int index);
        string GetAttributeValue(int index);
        string GetAttributeValue(string namespaceUri, string name);
    }

    /// <summary>The attributes of one layout XML element, keyed by local name (prefix:name for other than android).</summary>
    internal sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
    {
        internal const string AndroidNs = "http://schemas.android.com/apk/res/android";
        readonly List<(string Ns, string Name, string Value)> _attributes;
        public XmlAttributeSet(IEnumerable<(string Ns, string Name, string Value)> attributes) { _attributes = attributes.ToList(); }
        public int AttributeCount => _attributes.Count;
        public string GetAttributeName(int index) => _attributes[index].Name;
        public string GetAttributeValue(int index) => _attributes[index].Value;
        public string GetAttributeValue(string namespaceUri, string name) =>
            _attributes.FirstOrDefault(a => a.Name == name && (namespaceUri == null || a.Ns == namespaceUri)).Value;
        /// <summary>An android: attribute.</summary>
        internal string this[string name] => GetAttributeValue(AndroidNs, name);
        /// <summary>A custom view attribute (any namespace but android:).</summary>
        internal string Custom(string name) => _attributes.FirstOrDefault(a => a.Name == name && a.Ns != AndroidNs).Value;
    }

    public class AndroidRuntimeException : Java.Lang.RuntimeException
    {
        public AndroidRuntimeException(string message) : base(message) { }
    }
}
