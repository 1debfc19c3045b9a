// Stand-in for android.content.Context and ContextWrapper. Every context shares the device's data folder, which the
// device sets in SWEETAPP_DATA_DIR; files, cache and shared_prefs live under it.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Content
{
    public enum FileCreationMode { Private = 0, WorldReadable = 1, WorldWriteable = 2, Append = 32768, MultiProcess = 4 }

    public abstract class Context : Java.Lang.Object
    {
        public const string InputMethodService = "input_method";
        public const string LayoutInflaterService = "layout_inflater";
        public const string WindowService = "window";

        static string _packageName;
        Resources.Theme _theme;

        protected Context() { ResourceIdManager.UpdateIdValues(); }

        public virtual Resources Resources => Resources.Instance;
        public virtual Resources.Theme Theme => _theme ??= Resources.NewTheme();
        public virtual AssetManager Assets => AssetManager.Instance;
        public virtual ContentResolver ContentResolver => ContentResolver.Instance;
        public virtual PackageManager PackageManager => PackageManager.Instance;

        /// <summary>The package of the app's AndroidManifest.xml, else the namespace of its Resource class.</summary>
        public virtual string PackageName => _packageName ??= ReadPackageName();

        static string ReadPackageName()
        {
            var manifest = System.IO.Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml");
            if (File.Exists(manifest)) return (string)XDocument.Load(manifest).Root.Attribute("package");
            return ResourceIdManager.AppResource?.Namespace.ToLowerInvariant() ?? "app";
        }

        public virtual Java.IO.File DataDir => Folder(System.Environment.GetEnvironmentVariable("SWEETAPP_DATA_DIR"));
        public virtual Java.IO.File CacheDir => Folder(System.IO.Path.Combine(DataDir.Path, "cache"));

        static Java.IO.File Folder(string path)
        {
            Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }

        /// <summary>
        /// The mode is ignored and each call reads the file into a new instance; Android keeps one
        /// instance per name and, from API 24, throws SecurityException for WorldReadable or
        /// WorldWriteable.
        /// </summary>
        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) =>
            new SharedPreferences(System.IO.Path.Combine(Folder(System.IO.Path.Combine(DataDir.Path, "shared_prefs")).Path, name + ".xml"));

        public string GetString(int resId) => Resources.GetString(resId);
        public string GetString(int resId, params Java.Lang.Object[] formatArgs) => Resources.GetString(resId, formatArgs);

        public virtual Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case InputMethodService: return InputMethodManager.Instance;
                case LayoutInflaterService: return LayoutInflater.From(this);
                case WindowService: return WindowManager.Instance;
                default: return null;
            }
        }

        public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs) => ObtainStyledAttributes(set, attrs, 0, 0);

        /// <summary>Reads each attribute of the styleable from the element, matched by the attribute's resource name (unknown ids read nothing).</summary>
        public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes)
        {
            // defStyleAttr, defStyleRes and the theme are ignored, so an attribute absent from the
            // element reads null, where Android falls back to style and theme.
            var values = attrs.Select(attr =>
            {
                if (set == null) return null;
                var name = Resources.TryName(attr)?.Split('/')[1];
                for (int i = 0; i < set.AttributeCount; i++)
                    if (set.GetAttributeName(i) == name) return set.GetAttributeValue(i);
                return null;
            }).ToArray();
            return new TypedArray(Resources, values);
        }

        public virtual void StartActivity(Intent intent) { ActivityThread.Start(this, intent, -1, null); }
        public void StartActivity(Type type) { StartActivity(new Intent(this, type)); }
        public virtual void SendBroadcast(Intent intent) { ActivityThread.Broadcast(this, intent); }
        public virtual ComponentName StartService(Intent intent) => ActivityThread.StartService(this, intent);
        /// <summary>
        /// Always Granted here; Android answers Denied for a dangerous permission the user has not
        /// granted.
        /// </summary>
        public virtual Permission CheckSelfPermission(string permission) => Permission.Granted;
    }

    public class ContextWrapper : Context
    {
        public ContextWrapper(Context @base) { BaseContext = @base; }
        public Context BaseContext { get; }
    }
}
