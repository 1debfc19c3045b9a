// Stand-in for the android.widget adapters and adapter views: ListView and GridView create and bind a row view for
// each item of their adapter (there is no scrolling viewport), again when the adapter notifies a change;
// PerformItemClick raises ItemClick as a tap on a row does. Filter runs PerformFiltering off the UI thread and
// PublishResults on it.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public interface IAdapter : IJavaObject
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
    }

    public interface IListAdapter : IAdapter { }

    public interface IFilterable : IJavaObject
    {
        Filter Filter { get; }
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
    {
        internal event EventHandler Changed;
        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual int GetItemViewType(int position) => 0;
        public virtual bool HasStableIds => false;
        public virtual void NotifyDataSetChanged() { Changed?.Invoke(this, EventArgs.Empty); }
        public virtual void NotifyDataSetInvalidated() { Changed?.Invoke(this, EventArgs.Empty); }
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
        public override Java.Lang.Object GetItem(int position) => this[position] as Java.Lang.Object;
    }

    public abstract class AdapterView : ViewGroup
    {
        protected AdapterView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemLongClickEventArgs> ItemLongClick;
        internal abstract IAdapter RawAdapter { get; }

        public bool PerformItemClick(View view, int position, long id)
        {
            if (ItemClick == null) return false;
            ItemClick(this, new ItemClickEventArgs(this, view, position, id));
            return true;
        }

        /// <summary>A long press on row N, as the stand-in device sends it.</summary>
        public bool PerformItemLongClick(View view, int position, long id)
        {
            if (ItemLongClick == null) return false;
            var args = new ItemLongClickEventArgs(true, this, view, position, id);
            ItemLongClick(this, args);
            return args.Handled;
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public class ItemLongClickEventArgs : ItemClickEventArgs
        {
            public ItemLongClickEventArgs(bool handled, AdapterView parent, View view, int position, long id) : base(parent, view, position, id) { Handled = handled; }
            public bool Handled { get; set; }
        }
    }

    public abstract class AdapterView<T> : AdapterView where T : class, IAdapter
    {
        protected AdapterView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public abstract T Adapter { get; set; }
        internal override IAdapter RawAdapter => Adapter;
    }

    /// <summary>A list of adapter rows, one child view per item.</summary>
    public abstract class AbsListView : AdapterView<IListAdapter>
    {
        IListAdapter _adapter;

        protected AbsListView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public override IListAdapter Adapter
        {
            get => _adapter;
            set
            {
                if (_adapter is BaseAdapter old) old.Changed -= OnChanged;
                _adapter = value;
                if (_adapter is BaseAdapter adapter) adapter.Changed += OnChanged;
                Bind();
            }
        }

        void OnChanged(object sender, EventArgs e) { Bind(); }

        /// <summary>Creates or rebinds the row view of each item, reusing the old row at the same position.</summary>
        internal virtual void Bind()
        {
            var old = new List<View>();
            for (int i = 0; i < ChildCount; i++) old.Add(GetChildAt(i));
            RemoveAllViews();
            for (int i = 0; _adapter != null && i < _adapter.Count; i++)
            {
                // The old row at the same position is passed as convertView whatever its
                // GetItemViewType, while Android hands an adapter only a recycled view of the same
                // view type.
                var row = _adapter.GetView(i, i < old.Count ? old[i] : null, this);
                if (row != null) { (row.Parent as ViewGroup)?.RemoveView(row); AddView(row); }
            }
        }

        /// <summary>
        /// Both calls do nothing in this stub, while Android's list scrolls to or selects the
        /// position.
        /// </summary>
        public void SmoothScrollToPosition(int position) { }
        public void SetSelection(int position) { }
        /// <summary>The adapter position of a row view, -1 for a view that is no row.</summary>
        public virtual int GetPositionForView(View view) => IndexOfChild(view);
    }

    public class ListView : AbsListView
    {
        public ListView(Context context) : this(context, null) { }
        public ListView(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }
        public ListView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
    }

    public class GridView : AbsListView
    {
        public GridView(Context context) : this(context, null) { }
        public GridView(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }
        public GridView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
    }

    public abstract class Filter : Java.Lang.Object
    {
        protected abstract FilterResults PerformFiltering(Java.Lang.ICharSequence constraint);
        protected abstract void PublishResults(Java.Lang.ICharSequence constraint, FilterResults results);

        public void DoFilter(Java.Lang.ICharSequence constraint) { DoFilter(constraint, null); }

        internal void DoFilter(Java.Lang.ICharSequence constraint, Action<int> done)
        {
            var handler = new Handler(Looper.MainLooper);
            // Each call runs its own task, so the results of overlapping calls can be published in
            // any order. Android's Filter runs requests on one worker thread and drops a pending
            // request when a newer one comes.
            Task.Run(() =>
            {
                FilterResults results;
                try { results = PerformFiltering(constraint); }
                catch (Exception e) { Log.Error("Filter", "An exception occured during performFiltering()! {0}", e); results = null; }
                handler.Post(() =>
                {
                    PublishResults(constraint, results);
                    done?.Invoke(results?.Count ?? 0);
                });
            });
        }

        public class FilterResults : Java.Lang.Object
        {
            public Java.Lang.Object Values { get; set; }
            public int Count { get; set; }
        }
    }
}
