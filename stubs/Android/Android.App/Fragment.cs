// Stand-in for android.app.Fragment, FragmentManager and FragmentTransaction: transactions run on the UI thread after
// Commit, as on Android; fragments follow their activity's state (created, started, resumed) and put the view from
// OnCreateView into their container; the back stack undoes a transaction.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public class Fragment : Java.Lang.Object
    {
        internal int State;

        public Fragment() { }

        public Activity Activity { get; internal set; }
        public Context Context => Activity;
        public Resources Resources => Activity?.Resources ?? throw new Java.Lang.IllegalStateException($"Fragment {this} not attached to Activity");
        public FragmentManager FragmentManager { get; internal set; }
        public View View { get; internal set; }
        public string Tag { get; internal set; }
        public int Id { get; internal set; }
        public Bundle Arguments { get; set; }
        public bool HasOptionsMenu { get; set; }
        public bool IsAdded => Activity != null && FragmentManager != null && FragmentManager.Added.Contains(this);
        public bool IsResumed => State == 3;
        public bool IsVisible => IsAdded && View != null && View.Parent != null && View.Visibility == ViewStates.Visible;
        public string GetString(int resId) => Resources.GetString(resId);

        public virtual void OnAttach(Context context) { if (context is Activity activity) OnAttach(activity); }
        [Obsolete] public virtual void OnAttach(Activity activity) { }
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnActivityCreated(Bundle savedInstanceState) { }
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnStop() { }
        public virtual void OnSaveInstanceState(Bundle outState) { }
        public virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) { }

        public void StartActivity(Intent intent) { Activity.StartActivity(intent); }
        public void StartActivityForResult(Intent intent, int requestCode) { ActivityThread.Start(Activity, intent, requestCode, this); }

        /// <summary>The stand-in device grants every permission asked for.</summary>
        public void RequestPermissions(string[] permissions, int requestCode)
        {
            new Handler(Looper.MainLooper).Post(() => OnRequestPermissionsResult(requestCode, permissions, Array.ConvertAll(permissions, p => Permission.Granted)));
        }

        /// <summary>
        /// Always false; Android returns true once the user has denied the permission, but this
        /// device never denies one.
        /// </summary>
        public bool ShouldShowRequestPermissionRationale(string permission) => false;

        /// <summary>Moves the fragment up or down Android's states: 0 none, 1 created (with its view), 2 started, 3 resumed.</summary>
        internal void MoveTo(int state, ViewGroup container)
        {
            while (State < state)
            {
                switch (++State)
                {
                    case 1:
                        OnAttach((Context)Activity);
                        OnCreate(null);
                        // Each callback here gets a null Bundle, so state saved by
                        // OnSaveInstanceState never comes back, as it does on Android.
                        View = OnCreateView(LayoutInflater.From(Activity), container, null);
                        if (View != null) container?.AddView(View);
                        OnActivityCreated(null);
                        break;
                    case 2: OnStart(); break;
                    case 3: OnResume(); break;
                }
            }
            while (State > state)
            {
                switch (State--)
                {
                    case 3: OnPause(); break;
                    case 2: OnStop(); break;
                    // Leaving the created state only takes the view out; nothing like Android's
                    // onDestroyView, onDestroy or onDetach runs, and Activity and FragmentManager
                    // stay set.
                    case 1:
                        (View?.Parent as ViewGroup)?.RemoveView(View);
                        View = null;
                        break;
                }
            }
        }
    }

    public class FragmentManager : Java.Lang.Object
    {
        readonly Activity _activity;
        readonly List<BackStackRecord> _backStack = new List<BackStackRecord>();
        readonly List<FragmentTransaction> _pending = new List<FragmentTransaction>();
        internal readonly List<Fragment> Added = new List<Fragment>();

        internal FragmentManager(Activity activity) { _activity = activity; }

        public int BackStackEntryCount => _backStack.Count;
        public IBackStackEntry GetBackStackEntryAt(int index) => _backStack[index];
        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);
        /// <summary>
        /// Only added fragments are searched; Android also finds a fragment that is still active
        /// but removed, such as one kept on the back stack.
        /// </summary>
        public Fragment FindFragmentByTag(string tag) => tag == null ? null : Added.LastOrDefault(f => f.Tag == tag);

        internal void Enqueue(FragmentTransaction transaction)
        {
            _pending.Add(transaction);
            new Handler(Looper.MainLooper).Post(() => ExecutePendingTransactions());
        }

        public bool ExecutePendingTransactions()
        {
            var any = _pending.Count > 0;
            while (_pending.Count > 0)
            {
                var transaction = _pending[0];
                _pending.RemoveAt(0);
                var record = new BackStackRecord(transaction.BackStackName, _backStack.Count);
                foreach (var op in transaction.Ops) Apply(op, record);
                if (transaction.AddedToBackStack) _backStack.Add(record);
            }
            return any;
        }

        public bool PopBackStackImmediate()
        {
            ExecutePendingTransactions();
            if (_backStack.Count == 0) return false;
            var record = _backStack[_backStack.Count - 1];
            _backStack.RemoveAt(_backStack.Count - 1);
            for (int i = record.Done.Count - 1; i >= 0; i--)
            {
                var (added, fragment) = record.Done[i];
                if (added) Detach(fragment); else Attach(fragment, fragment.Id, fragment.Tag);
            }
            return true;
        }

        void Apply(FragmentTransaction.Op op, BackStackRecord record)
        {
            switch (op.Kind)
            {
                case "replace":
                    foreach (var old in Added.Where(f => f.Id == op.ContainerId).ToList()) { Detach(old); record.Done.Add((false, old)); }
                    goto case "add";
                case "add":
                    Attach(op.Fragment, op.ContainerId, op.Tag);
                    record.Done.Add((true, op.Fragment));
                    break;
                case "remove":
                    Detach(op.Fragment);
                    record.Done.Add((false, op.Fragment));
                    break;
            }
        }

        void Attach(Fragment fragment, int containerId, string tag)
        {
            if (Added.Contains(fragment)) throw new Java.Lang.IllegalStateException("Fragment already added: " + fragment);
            fragment.Id = containerId;
            fragment.Tag = tag;
            fragment.Activity = _activity;
            fragment.FragmentManager = this;
            Added.Add(fragment);
            var container = containerId == 0 ? null : _activity.FindViewById(containerId) as ViewGroup;
            if (containerId != 0 && container == null) throw new Java.Lang.IllegalArgumentException($"No view found for id 0x{containerId:x} for fragment {fragment}");
            fragment.MoveTo(Math.Max(_activity.State, 0), container);
        }

        void Detach(Fragment fragment)
        {
            fragment.MoveTo(0, null);
            Added.Remove(fragment);
        }

        internal void MoveTo(int state)
        {
            ExecutePendingTransactions();
            foreach (var fragment in Added.ToList())
                fragment.MoveTo(state, fragment.Id == 0 ? null : _activity.FindViewById(fragment.Id) as ViewGroup);
        }

        public interface IBackStackEntry : IJavaObject
        {
            string Name { get; }
            int Id { get; }
        }

        sealed class BackStackRecord : Java.Lang.Object, IBackStackEntry
        {
            public BackStackRecord(string name, int id) { Name = name; Id = id; }
            public string Name { get; }
            public int Id { get; }
            public readonly List<(bool Added, Fragment Fragment)> Done = new List<(bool, Fragment)>();
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager _manager;
        internal readonly List<Op> Ops = new List<Op>();
        internal bool AddedToBackStack;
        internal string BackStackName;

        internal FragmentTransaction(FragmentManager manager) { _manager = manager; }

        internal sealed class Op
        {
            public string Kind;
            public int ContainerId;
            public Fragment Fragment;
            public string Tag;
        }

        FragmentTransaction Add(string kind, int containerId, Fragment fragment, string tag)
        {
            Ops.Add(new Op { Kind = kind, ContainerId = containerId, Fragment = fragment, Tag = tag });
            return this;
        }

        public FragmentTransaction Add(int containerViewId, Fragment fragment) => Add("add", containerViewId, fragment, null);
        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) => Add("add", containerViewId, fragment, tag);
        public FragmentTransaction Add(Fragment fragment, string tag) => Add("add", 0, fragment, tag);
        public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Add("replace", containerViewId, fragment, null);
        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag) => Add("replace", containerViewId, fragment, tag);
        public FragmentTransaction Remove(Fragment fragment) => Add("remove", fragment.Id, fragment, null);

        /// <summary>Transition animations are not drawn on the stand-in device.</summary>
        public FragmentTransaction SetCustomAnimations(int enter, int exit) => this;
        public FragmentTransaction SetCustomAnimations(int enter, int exit, int popEnter, int popExit) => this;

        public FragmentTransaction AddToBackStack(string name)
        {
            AddedToBackStack = true;
            BackStackName = name;
            return this;
        }

        /// <summary>
        /// A second Commit of the same transaction enqueues it again, where Android throws
        /// IllegalStateException; a Commit after the activity saved its state is not refused
        /// either.
        /// </summary>
        public int Commit()
        {
            _manager.Enqueue(this);
            return AddedToBackStack ? _manager.BackStackEntryCount : -1;
        }
    }
}
