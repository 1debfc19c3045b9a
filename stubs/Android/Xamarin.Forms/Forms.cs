// Stand-in for Xamarin.Forms.Platform.Android's Forms.Init: gives Xamarin.Forms the platform services it needs
// (the UI thread, timers, the app's assemblies, where DependencyService finds the [assembly: Dependency] classes).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static bool IsInitialized { get; private set; }
        public static Context Context { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            if (IsInitialized) return;
            Device.PlatformServices = new AndroidPlatformServices();
            // This is always Phone here, whereas Xamarin.Forms on Android picks Tablet on large
            // screens.
            Device.SetIdiom(TargetIdiom.Phone);
            IsInitialized = true;
        }

        sealed class AndroidPlatformServices : IPlatformServices
        {
            static readonly HttpClient Http = new HttpClient();

            public bool IsInvokeRequired => !Looper.MainLooper.IsCurrentThread;
            public string RuntimePlatform => Device.Android;
            /// <summary>
            /// This is always Light here, whereas the library follows the device's night mode.
            /// </summary>
            public OSAppTheme RequestedTheme => OSAppTheme.Light;
            public void BeginInvokeOnMainThread(Action action) { new Handler(Looper.MainLooper).Post(action); }

            /// <summary>The loaded assemblies and those they reference (loaded now), where [assembly: Dependency] lives.</summary>
            public Assembly[] GetAssemblies()
            {
                // Unlike the library, this also loads the referenced assemblies whose names do not
                // start with System or Microsoft, and skips any whose load throws IOException.
                var all = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).ToList();
                for (int i = 0; i < all.Count; i++)
                    foreach (var name in all[i].GetReferencedAssemblies())
                        if (!name.Name.StartsWith("System") && !name.Name.StartsWith("Microsoft") && !all.Any(a => a.GetName().Name == name.Name))
                        {
                            try { all.Add(Assembly.Load(name)); }
                            catch (IOException) { }
                        }
                return all.ToArray();
            }

            public string GetHash(string input) => GetMD5Hash(input);
            public string GetMD5Hash(string input) => string.Concat(MD5.HashData(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));

            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
            {
                // useOldSizes is ignored here, whereas the library gives other sizes depending on
                // it.
                switch (size)
                {
                    case NamedSize.Micro: return 10;
                    case NamedSize.Small: return 14;
                    case NamedSize.Medium: return 17;
                    case NamedSize.Large: return 22;
                    case NamedSize.Title: return 24;
                    case NamedSize.Caption: return 12;
                    case NamedSize.Header: return 14;
                    default: return 16;
                }
            }

            public Color GetNamedColor(string name) => Color.Default;
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => Http.GetStreamAsync(uri, cancellationToken);
            public void OpenUriAction(Uri uri) { global::Android.App.Application.Context.StartActivity(new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(uri.ToString()))); }

            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                var handler = new Handler(Looper.MainLooper);
                void Tick() { if (callback()) handler.PostDelayed(Tick, (long)interval.TotalMilliseconds); }
                handler.PostDelayed(Tick, (long)interval.TotalMilliseconds);
            }

            public void QuitApplication()
            {
                foreach (var activity in ActivityThread.Activities.ToList()) activity.Finish();
            }

            /// <summary>
            /// These throw in this stub, whereas the library returns a ticker, isolated storage and
            /// a renderer's size.
            /// </summary>
            public Ticker CreateTicker() => throw new NotSupportedException("Xamarin.Forms animations are not run on the stand-in device.");
            public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException("No isolated storage on the stand-in device.");
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException("No native renderers on the stand-in device.");
        }
    }
}
