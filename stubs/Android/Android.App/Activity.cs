// Stand-in for android.app.Activity: lifecycle callbacks run on the UI thread, driven by ActivityThread; the content
// view lives in the activity's Window (DecorView, id android:id/content).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public enum Result { Canceled = 0, FirstUser = 1, Ok = -1 }

    public class Activity : ContextThemeWrapper
    {
        FragmentManager _fragmentManager;
        Window _window;
        internal int State;
        internal Activity Caller;
        internal Fragment CallerFragment;
        internal int RequestCode = -1;
        internal Result ResultCode = Result.Canceled;
        internal Intent ResultData;

        public Activity() { }

        public Intent Intent { get; set; }
        public virtual FragmentManager FragmentManager => _fragmentManager ??= new FragmentManager(this);
        public virtual Window Window => _window ??= new Window(this);
        public virtual LayoutInflater LayoutInflater => LayoutInflater.From(this);
        public View CurrentFocus { get; internal set; }
        public bool IsFinishing { get; private set; }
        public bool IsDestroyed => State < 0;
        public Application Application => (Application)Application.Context;
        public string Title { get; set; }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnSaveInstanceState(Bundle outState) { }
        protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) { }

        /// <summary>Pops the fragment back stack, else finishes the activity.</summary>
        public virtual void OnBackPressed()
        {
            if (!FragmentManager.PopBackStackImmediate()) Finish();
        }

        public virtual void Finish()
        {
            if (IsFinishing) return;
            IsFinishing = true;
            new Handler(Looper.MainLooper).Post(() => ActivityThread.Finish(this));
        }

        public void SetResult(Result resultCode) { SetResult(resultCode, null); }
        public void SetResult(Result resultCode, Intent data) { ResultCode = resultCode; ResultData = data; }

        public void RunOnUiThread(Action action)
        {
            if (Looper.MainLooper.IsCurrentThread) action();
            else new Handler(Looper.MainLooper).Post(action);
        }

        public virtual void SetContentView(int layoutResID)
        {
            Window.Content.RemoveAllViews();
            LayoutInflater.Inflate(layoutResID, Window.Content, true);
        }

        public virtual void SetContentView(View view)
        {
            Window.Content.RemoveAllViews();
            Window.Content.AddView(view);
        }

        public View FindViewById(int id) => Window.Content.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        public virtual void StartActivityForResult(Intent intent, int requestCode) { ActivityThread.Start(this, intent, requestCode, null); }

        /// <summary>Transitions are not drawn on the stand-in device.</summary>
        public void OverridePendingTransition(int enterAnim, int exitAnim) { }

        /// <summary>The stand-in device grants every permission asked for.</summary>
        public void RequestPermissions(string[] permissions, int requestCode)
        {
            new Handler(Looper.MainLooper).Post(() => OnRequestPermissionsResult(requestCode, permissions, Array.ConvertAll(permissions, p => Permission.Granted)));
        }

        /// <summary>
        /// Always false in this stub. Android returns true after the user has denied the permission
        /// without choosing not to be asked again.
        /// </summary>
        public bool ShouldShowRequestPermissionRationale(string permission) => false;

        internal void Create(Bundle savedInstanceState) { State = 1; OnCreate(savedInstanceState); FragmentManager.MoveTo(1); }
        internal void Start() { State = 2; OnStart(); FragmentManager.MoveTo(2); }
        internal void Resume() { State = 3; OnResume(); FragmentManager.MoveTo(3); }
        internal void Pause() { FragmentManager.MoveTo(2); State = 2; OnPause(); }
        /// <summary>
        /// No OnStop callback runs here, unlike Android, which calls onStop when an activity stops
        /// being visible.
        /// </summary>
        internal void Stop() { FragmentManager.MoveTo(1); State = 1; }
        internal void Destroy() { FragmentManager.MoveTo(0); State = -1; OnDestroy(); }

        internal void DeliverResult(Fragment fragment, int requestCode, Result resultCode, Intent data)
        {
            if (fragment != null) fragment.OnActivityResult(requestCode, resultCode, data);
            else OnActivityResult(requestCode, resultCode, data);
        }
    }

    public class Application : ContextWrapper
    {
        static Application _context;

        public Application() : base(null) { }

        /// <summary>The application context shared by the whole app.</summary>
        public static Context Context => _context ??= new Application();

        public virtual void OnCreate() { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public bool MainLauncher { get; set; }
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public string Name { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
        public LaunchMode LaunchMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
        public string[] Categories { get; set; }
        public string DataScheme { get; set; }
        public string[] DataSchemes { get; set; }
        public string DataHost { get; set; }
        public string DataPath { get; set; }
        public string DataMimeType { get; set; }
        public string[] DataMimeTypes { get; set; }
        public string Label { get; set; }
    }
}
