// Stand-in device: plays Android's part for SweetApp (data folder, launcher, taps and intents) and prints the screen as text.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

namespace SweetDevice
{
    /// <summary>The device: Start() launches the app, Run(command) does one command; both return the screen as text.</summary>
    public class Device
    {
        readonly Type _launcher;
        readonly Dictionary<int, string> _names = new Dictionary<int, string>();
        int _toastsSeen;
        string _crash;

        /// <summary>Sets up the data folder before the app runs.</summary>
        public Device(string dataDir = null)
        {
            SetUpDataFolder(dataDir);
            HttpWatch.Start();
            ThreadPool.GetMinThreads(out var workers, out var ports);
            ThreadPool.SetMinThreads(Math.Max(workers, 16), ports); // no waiting for threads when a test runner holds some
            BusyThreads();
            var app = typeof(SweetApp.Droid.Resource).Assembly;
            _launcher = app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            foreach (var f in typeof(SweetApp.Droid.Resource.Id).GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                _names.TryAdd((int)f.GetValue(null), f.Name);
            foreach (var f in typeof(Android.Resource.Id).GetFields().Where(f => f.Name != "Content"))
                _names.TryAdd((int)f.GetValue(null), char.ToLowerInvariant(f.Name[0]) + f.Name.Substring(1));
            AndroidEnvironment.UnhandledExceptionRaiser += (s, e) => _crash = e.Exception.GetType().Name + ": " + e.Exception.Message;
        }

        /// <summary>Makes dataDir (else SWEETAPP_DATA_DIR, else a folder in the temp folder) the app's data folder and $HOME,
        /// holding the Personal folder ($HOME/Documents); gives its full path.</summary>
        public static string SetUpDataFolder(string dataDir = null)
        {
            dataDir ??= System.Environment.GetEnvironmentVariable("SWEETAPP_DATA_DIR") is string d && d != "" ? d : Path.Combine(Path.GetTempPath(), "sweetapp-data");
            dataDir = Path.GetFullPath(dataDir);
            System.Environment.SetEnvironmentVariable("SWEETAPP_DATA_DIR", dataDir);
            System.Environment.SetEnvironmentVariable("HOME", dataDir);
            System.Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", null);
            Directory.CreateDirectory(Path.Combine(dataDir, "Documents"));
            return dataDir;
        }

        /// <summary>Starts the launcher activity in a new task (a later call restarts the app).</summary>
        public string Start()
        {
            Application.Context.StartActivity(new Intent(Application.Context, _launcher).SetAction(Intent.ActionMain)
                .AddCategory(Intent.CategoryLauncher).AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask));
            Settle(700);
            return Screen();
        }

        /// <summary>Runs one command line (see the README), waits until the app settles and returns the screen.</summary>
        public string Run(string command)
        {
            var words = command.Trim().Split(' ', 2);
            var rest = words.Length > 1 ? words[1] : "";
            string error = null;
            try { error = Ui(() => Do(words[0], rest)); }
            catch (Exception e) { error = (e.InnerException ?? e).Message; }
            Settle(words[0] == "wait" ? 5000 : 700);
            return (error == null ? "" : "! " + error + "\n") + Screen();
        }

        /// <summary>Does the command on the UI thread; returns an error text, or null.</summary>
        string Do(string verb, string rest)
        {
            var args = rest.Split(' ', 3);
            int N(int i) => int.Parse(args[i]);
            switch (verb)
            {
                case "tap": return Tap(Find(rest), false) ? null : "nothing handles a tap on " + rest;
                case "longtap": return Tap(Find(rest), true) ? null : "nothing handles a long tap on " + rest;
                case "touch": // a finger down and up at X, Y percent of the view's width and height (a gauge, a dial)
                    var touched = Find(args[0]);
                    var took = touched.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, touched.Width * N(1) / 100f, touched.Height * N(2) / 100f, 0));
                    took |= touched.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Up, touched.Width * N(1) / 100f, touched.Height * N(2) / 100f, 0));
                    return took ? null : "nothing handles a touch on " + args[0];
                case "type":
                    var field = (TextView)Find(args[0]);
                    field.RequestFocus();
                    field.Text = rest.Length > args[0].Length ? rest.Substring(args[0].Length + 1) : "";
                    return null;
                case "enter":
                    var edit = (TextView)Find(rest);
                    // As a keyboard does: the Enter key to the field's key listeners, else its editor action.
                    var handled = edit.DispatchKeyEvent(new KeyEvent(KeyEventActions.Down, Keycode.Enter));
                    edit.DispatchKeyEvent(new KeyEvent(KeyEventActions.Up, Keycode.Enter));
                    if (!handled) edit.OnEditorAction(edit.ImeOptions == ImeAction.Unspecified ? ImeAction.Done : edit.ImeOptions);
                    return null;
                case "item": return Tap(Row(Find(args[0]), N(1)), false) ? null : "nothing handles row " + args[1];
                case "longitem": return Tap(Row(Find(args[0]), N(1)), true) ? null : "nothing handles row " + args[1];
                case "tapin": return Tap(Find(args[2], Row(Find(args[0]), N(1))), false) ? null : "nothing handles a tap on " + args[2];
                case "page": ((ViewPager)Find(args[0])).SetCurrentItem(N(1), true); return null;
                case "refresh": ((SwipeRefreshLayout)Find(rest)).PerformRefresh(); return null;
                case "scroll":
                    var list = Find(rest);
                    if (list is RecyclerView rv) rv.SmoothScrollToPosition(Math.Max(0, rv.GetAdapter().ItemCount - 1));
                    else ((AbsListView)list).SmoothScrollToPosition(Math.Max(0, ((AbsListView)list).Adapter.Count - 1));
                    return null;
                case "button":
                    var id = rest == "positive" ? Android.Resource.Id.Button1 : rest == "negative" ? Android.Resource.Id.Button2 : Android.Resource.Id.Button3;
                    var button = Front(Dialog.Showing)?.FindViewById(id);
                    return button != null && button.PerformClick() ? null : "no " + rest + " button";
                case "pick": return Pick(Path.GetFullPath(rest));
                case "share":
                    var send = new Intent(Application.Context, _launcher).SetAction(Intent.ActionSend).SetType(args[0]).AddFlags(ActivityFlags.NewTask);
                    var content = rest.Substring(args[0].Length + 1);
                    if (args[0].StartsWith("text/")) send.PutExtra(Intent.ExtraText, content);
                    else send.PutExtra(Intent.ExtraStream, Android.Net.Uri.FromFile(new Java.IO.File(Path.GetFullPath(content))));
                    Application.Context.StartActivity(send);
                    return null;
                case "push":
                    var message = new Intent("com.google.firebase.MESSAGING_EVENT");
                    foreach (var pair in rest.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=', 2)))
                        message.PutExtra(pair[0], pair.Length > 1 ? pair[1] : "");
                    return Application.Context.StartService(message) == null ? "no messaging service" : null;
                case "token": return Firebase.Iid.FirebaseInstanceId.RefreshToken() == null ? "no instance id service" : null;
                case "back":
                    var dialog = Front(Dialog.Showing);
                    if (dialog == null) Front(ActivityThread.Activities)?.OnBackPressed();
                    else if (dialog.Cancelable) dialog.Cancel();
                    return null;
                case "wait": case "screen": return null;
                default: return "unknown command " + verb;
            }
        }

        /// <summary>Answers the pending image pick or camera intent with the file.</summary>
        string Pick(string file)
        {
            var request = ActivityThread.External.LastOrDefault(r => r.Intent.Action == Intent.ActionPick || r.Intent.Action == Intent.ActionChooser || r.Intent.Action == MediaStore.ActionImageCapture);
            if (request == null) return "no pick or camera waiting";
            if (!File.Exists(file)) return "no file " + file;
            if (request.Intent.Action == MediaStore.ActionImageCapture)
            {
                File.Copy(file, ((Android.Net.Uri)request.Intent.GetParcelableExtra(MediaStore.ExtraOutput)).Path, true);
                request.Answer(Result.Ok, null);
            }
            else request.Answer(Result.Ok, new Intent().SetData(Android.Net.Uri.FromFile(new Java.IO.File(file))));
            return null;
        }

        /// <summary>A touch goes to the view, else up to the first parent that handles it; a list row makes an item click.</summary>
        static bool Tap(View view, bool longPress)
        {
            for (; view != null; view = view.Parent as View)
            {
                if (longPress ? view.PerformLongClick() : view.PerformClick()) return true;
                if (view.Parent is AbsListView list)
                {
                    var position = list.GetPositionForView(view);
                    if (position < 0) return false;
                    var id = list.Adapter.GetItemId(position);
                    return longPress ? list.PerformItemLongClick(view, position, id) : list.PerformItemClick(view, position, id);
                }
            }
            return false;
        }

        /// <summary>Row N of a list (a RecyclerView scrolls to it first).</summary>
        static View Row(View list, int n)
        {
            if (list is RecyclerView rv)
            {
                if (rv.FindViewHolderForAdapterPosition(n) == null) rv.ScrollToPosition(n);
                return rv.FindViewHolderForAdapterPosition(n)?.ItemView ?? throw new ArgumentException("no row " + n);
            }
            return ((ViewGroup)list).GetChildAt(n) ?? throw new ArgumentException("no row " + n);
        }

        /// <summary>The shown view with this id name, else with this text, else (a field) with this hint: in the dialogs (front first), then the activity.</summary>
        View Find(string key, View within = null)
        {
            var roots = within != null ? new[] { within } : Dialog.Showing.Reverse().Select(d => d.Window.DecorView)
                .Concat(ActivityThread.Activities.Skip(ActivityThread.Activities.Count - 1).Select(a => a.Window.DecorView)).ToArray();
            var shown = roots.SelectMany(Shown).ToList();
            return shown.FirstOrDefault(v => _names.TryGetValue(v.Id, out var name) && name == key)
                ?? shown.FirstOrDefault(v => v is TextView t && t.Text == key)
                ?? shown.FirstOrDefault(v => v is EditText e && e.Hint == key)
                ?? throw new ArgumentException("no view " + key);
        }

        /// <summary>The view and its shown descendants (a pager shows its current page only).</summary>
        static IEnumerable<View> Shown(View view)
        {
            if (view.Visibility != ViewStates.Visible) return new View[0];
            return new[] { view }.Concat(Children(view).SelectMany(Shown));
        }

        /// <summary>The view's children (a pager's current page only).</summary>
        static List<View> Children(View view) => view is ViewPager pager ? new[] { pager.CurrentPageView }.Where(p => p != null).ToList()
            : view is ViewGroup group ? Enumerable.Range(0, group.ChildCount).Select(group.GetChildAt).ToList() : new List<View>();

        /// <summary>The screen: the front activity's views, then dialogs, toasts since the last screen, notifications, waiting intents and a crash.</summary>
        public string Screen() => Ui(() =>
        {
            var text = new StringBuilder();
            var activity = Front(ActivityThread.Activities);
            text.AppendLine(activity == null ? "(no activity: the app is closed)" : "== " + activity.GetType().Name);
            if (activity != null) PrintChildren(text, activity.Window.DecorView, 1);
            foreach (var dialog in Dialog.Showing)
            {
                text.AppendLine("-- dialog");
                PrintChildren(text, dialog.Window.DecorView, 1);
            }
            lock (Toast.Shown)
            {
                foreach (var toast in Toast.Shown.Skip(_toastsSeen)) text.AppendLine("-- toast " + Quote(((TextView)toast.View.FindViewById(Android.Resource.Id.Message))?.Text));
                _toastsSeen = Toast.Shown.Count;
            }
            foreach (var n in NotificationManager.Active) text.AppendLine($"-- notification {n.Key} {Quote(n.Value.Title)} {Quote(n.Value.Text)}");
            foreach (var request in ActivityThread.External) text.AppendLine("-- waiting: " + (request.Intent.GetParcelableExtra(Intent.ExtraIntent) ?? request.Intent));
            if (_crash != null) text.AppendLine("!! crash: " + _crash);
            _crash = null;
            return text.ToString();
        });

        void PrintChildren(StringBuilder text, View view, int depth)
        {
            var children = Children(view);
            foreach (var child in children)
            {
                if (view is AbsListView || view is RecyclerView)
                {
                    text.Append(' ', depth * 2).AppendLine("#" + (view is RecyclerView rv ? rv.GetChildAdapterPosition(child) : children.IndexOf(child)));
                    Print(text, child, depth + 1);
                }
                else Print(text, child, depth);
            }
        }

        /// <summary>One line per shown view that has an id name, a text, a state or rows: name (else its class, unless it has a text) "text" [states].</summary>
        void Print(StringBuilder text, View view, int depth)
        {
            if (view.Visibility != ViewStates.Visible) return;
            var parts = new List<string>();
            var named = _names.TryGetValue(view.Id, out var name);
            if (view is TextView t && t.Text != "") parts.Add(Quote(t.Text));
            else if (view is EditText e && e.Hint != null) parts.Add("hint " + Quote(e.Hint));
            else if (view is Android.Webkit.WebView w && w.Url != null) parts.Add(Quote(w.Title) + " " + w.Url);
            var states = new List<string>();
            if (view.Selected) states.Add("selected");
            if (view is CompoundButton c && c.Checked) states.Add("checked");
            if (!view.Enabled) states.Add("disabled");
            if (view is ImageView i && i.Drawable != null) states.Add("image");
            if (view is ViewPager p && p.Adapter != null) states.Add($"page {p.CurrentItem}/{p.Adapter.Count}");
            if (states.Count > 0) parts.Add("[" + string.Join(", ", states) + "]");
            var list = view is AbsListView || view is RecyclerView;
            if (named || parts.Count > 0 || list)
            {
                var head = named ? name : parts.Count > 0 && parts[0].StartsWith("\"") ? null : view.GetType().Name;
                text.Append(' ', depth * 2).AppendLine(string.Join(" ", new[] { head }.Concat(parts).Where(part => part != null)));
                depth++;
            }
            PrintChildren(text, view, depth);
        }

        static T Front<T>(IReadOnlyList<T> list) where T : class => list.Count > 0 ? list[list.Count - 1] : null;

        static string Quote(string s) => "\"" + (s ?? "").Replace("\n", "\\n") + "\"";

        /// <summary>Runs the function on the app's UI thread and waits for its result.</summary>
        static T Ui<T>(Func<T> function)
        {
            T result = default;
            ExceptionDispatchInfo error = null;
            using (var done = new ManualResetEventSlim())
            {
                new Handler(Looper.MainLooper).Post(() =>
                {
                    try { result = function(); }
                    catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            error?.Throw();
            return result;
        }

        /// <summary>Pool threads busy while the app does nothing (a test runner's own); the least seen, or those left when settling timed out.</summary>
        static int _idleBusy = int.MaxValue;

        static int BusyThreads()
        {
            ThreadPool.GetAvailableThreads(out var free, out _);
            ThreadPool.GetMaxThreads(out var max, out _);
            var busy = max - free - (Thread.CurrentThread.IsThreadPoolThread ? 1 : 0); // not the caller's own (an async test's)
            _idleBusy = Math.Min(_idleBusy, busy);
            return busy;
        }

        /// <summary>Waits (at most 15 s) until no HTTP request is out, no more pool threads work than when idle and none
        /// is waited for, and the UI thread stays idle with nothing due within the horizon.</summary>
        static void Settle(int horizonMillis)
        {
            var end = System.Environment.TickCount64 + 15000;
            int quiet = 0;
            while (quiet < 5 && System.Environment.TickCount64 < end)
            {
                Thread.Sleep(20);
                var pool = ThreadPool.PendingWorkItemCount == 0 && BusyThreads() <= _idleBusy;
                var due = Looper.MainLooper.Queue.NextDueIn;
                quiet = HttpWatch.Pending == 0 && pool && Looper.MainLooper.Queue.IsIdle && (due < 0 || due > horizonMillis) ? quiet + 1 : 0;
            }
            // 15 s with nothing else to wait for: the pool threads still busy are the runner's own (the least seen was a passing dip)
            if (quiet < 5 && HttpWatch.Pending == 0 && ThreadPool.PendingWorkItemCount == 0 && Looper.MainLooper.Queue.IsIdle)
                _idleBusy = BusyThreads();
        }

        /// <summary>Counts the HttpClient requests out, from the HTTP handler's diagnostic events.</summary>
        sealed class HttpWatch : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
        {
            static int _pending;
            static IDisposable _subscription;
            public static int Pending => Volatile.Read(ref _pending);
            public static void Start() { _subscription ??= DiagnosticListener.AllListeners.Subscribe(new HttpWatch()); }

            public void OnNext(DiagnosticListener listener) { if (listener.Name == "HttpHandlerDiagnosticListener") listener.Subscribe(this); }

            public void OnNext(KeyValuePair<string, object> e)
            {
                if (e.Key == "System.Net.Http.Request") Interlocked.Increment(ref _pending);
                else if (e.Key == "System.Net.Http.Response") Interlocked.Decrement(ref _pending);
            }

            public void OnError(Exception error) { }
            public void OnCompleted() { }
        }
    }
}
