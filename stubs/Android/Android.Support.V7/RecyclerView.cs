// Stand-in for Xamarin.Android.Support.v7.RecyclerView: the view shows a window of items (ten rows of its layout
// manager's spans) from its first visible position; it creates and binds a view holder for each shown item, reusing
// holders of the same view type, after the adapter or the layout manager changes (on the UI thread, as a layout
// pass). ScrollToPosition/SmoothScrollToPosition move the window and call the scroll listeners.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;

namespace Android.Support.V7.Widget
{
    public class RecyclerView : ViewGroup
    {
        Adapter _adapter;
        LayoutManager _layoutManager;
        readonly List<OnScrollListener> _scrollListeners = new List<OnScrollListener>();
        readonly List<ItemDecoration> _decorations = new List<ItemDecoration>();
        readonly List<ViewHolder> _holders = new List<ViewHolder>();
        bool _layoutPending;

        public RecyclerView(Context context) : this(context, null) { }
        public RecyclerView(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }
        public RecyclerView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        /// <summary>The position of the first item shown.</summary>
        internal int FirstVisible { get; private set; }
        internal int WindowSize => 10 * Math.Max(1, _layoutManager?.Spans ?? 1);
        internal int ItemCount => _adapter?.ItemCount ?? 0;
        /// <summary>The holders of the items shown, in order.</summary>
        internal IReadOnlyList<ViewHolder> Holders => _holders;

        public Adapter GetAdapter() => _adapter;

        public void SetAdapter(Adapter adapter)
        {
            if (_adapter != null) _adapter.Views.Remove(this);
            _adapter = adapter;
            adapter?.Views.Add(this);
            foreach (var holder in _holders) RemoveView(holder.ItemView);
            _holders.Clear();
            FirstVisible = 0;
            RequestLayout();
        }

        public LayoutManager GetLayoutManager() => _layoutManager;

        public void SetLayoutManager(LayoutManager layout)
        {
            _layoutManager = layout;
            if (layout != null) layout.RecyclerView = this;
            RequestLayout();
        }

        public void AddOnScrollListener(OnScrollListener listener) { _scrollListeners.Add(listener); }
        public void AddItemDecoration(ItemDecoration decor) { _decorations.Add(decor); }

        public override void RequestLayout()
        {
            if (_layoutPending) return;
            _layoutPending = true;
            Post(Layout);
        }

        /// <summary>Binds the shown items: each gets a holder of its view type (an old one if free) and OnBindViewHolder.</summary>
        void Layout()
        {
            _layoutPending = false;
            if (_adapter == null || _layoutManager == null) return;
            var count = _adapter.ItemCount;
            FirstVisible = Math.Max(0, Math.Min(FirstVisible, count - WindowSize));
            var free = _holders.ToList();
            foreach (var holder in _holders) RemoveView(holder.ItemView);
            _holders.Clear();
            for (int position = FirstVisible; position < Math.Min(count, FirstVisible + WindowSize); position++)
            {
                var type = _adapter.GetItemViewType(position);
                var holder = free.FirstOrDefault(h => h.ItemViewType == type);
                if (holder != null) free.Remove(holder);
                else
                {
                    holder = _adapter.OnCreateViewHolder(this, type);
                    holder.ItemViewType = type;
                }
                holder.AdapterPosition = holder.LayoutPosition = position;
                _adapter.OnBindViewHolder(holder, position);
                _holders.Add(holder);
                (holder.ItemView.Parent as ViewGroup)?.RemoveView(holder.ItemView);
                AddView(holder.ItemView);
                // The offsets written to the fresh Rect are thrown away and nothing is drawn.
                // Android's RecyclerView uses them to inset each item and also calls the
                // decorations' draw methods.
                foreach (var decoration in _decorations) decoration.GetItemOffsets(new Rect(), holder.ItemView, this, new State());
            }
            foreach (var holder in free) holder.AdapterPosition = holder.LayoutPosition = -1;
        }

        public void ScrollToPosition(int position) { ScrollTo(position); }
        /// <summary>
        /// Jumps at once, like ScrollToPosition. Android's RecyclerView animates the scroll.
        /// </summary>
        public void SmoothScrollToPosition(int position) { ScrollTo(position); }

        void ScrollTo(int position)
        {
            var old = FirstVisible;
            if (position < FirstVisible) FirstVisible = position;
            else if (position >= FirstVisible + WindowSize) FirstVisible = position - WindowSize + 1;
            if (_layoutPending || old != FirstVisible) Layout();
            // dx is always 0 and dy counts items, for example 3 when the window moves from
            // position 5 to 8. Android passes both as pixels.
            foreach (var listener in _scrollListeners.ToList()) listener.OnScrolled(this, 0, FirstVisible - old);
        }

        public int GetChildAdapterPosition(View child) => _holders.FirstOrDefault(h => h.ItemView == child)?.AdapterPosition ?? -1;
        public ViewHolder FindViewHolderForAdapterPosition(int position) => _holders.FirstOrDefault(h => h.AdapterPosition == position);

        public abstract class Adapter : Java.Lang.Object
        {
            internal readonly List<RecyclerView> Views = new List<RecyclerView>();
            public abstract int ItemCount { get; }
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
            public abstract void OnBindViewHolder(ViewHolder holder, int position);
            public virtual int GetItemViewType(int position) => 0;
            public virtual long GetItemId(int position) => -1;
            public bool HasStableIds { get; set; }

            void Changed() { foreach (var view in Views) view.RequestLayout(); }
            public void NotifyDataSetChanged() { Changed(); }
            /// <summary>
            /// Every shown item is rebound, whatever the position. Android's RecyclerView rebinds
            /// only the item at that position.
            /// </summary>
            public void NotifyItemChanged(int position) { Changed(); }
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView) { ItemView = itemView ?? throw new Java.Lang.IllegalArgumentException("itemView may not be null"); }
            public View ItemView { get; }
            public int AdapterPosition { get; internal set; } = -1;
            public int LayoutPosition { get; internal set; } = -1;
            public int ItemViewType { get; internal set; }
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
            internal RecyclerView RecyclerView;
            internal virtual int Spans => 1;
            public int ItemCount => RecyclerView?.ItemCount ?? 0;
            public int ChildCount => RecyclerView?.Holders.Count ?? 0;
            public virtual void ScrollToPosition(int position) { RecyclerView?.ScrollToPosition(position); }
            internal int FirstShown => ChildCount == 0 ? -1 : RecyclerView.FirstVisible;
            internal int LastShown => ChildCount == 0 ? -1 : Math.Min(ItemCount, RecyclerView.FirstVisible + RecyclerView.WindowSize) - 1;
        }

        public abstract class OnScrollListener : Java.Lang.Object
        {
            public virtual void OnScrolled(RecyclerView recyclerView, int dx, int dy) { }
        }

        public abstract class ItemDecoration : Java.Lang.Object
        {
            public virtual void GetItemOffsets(Rect outRect, View view, RecyclerView parent, State state) { }
        }

        public class State : Java.Lang.Object
        {
        }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        public LinearLayoutManager(Context context) : this(context, Vertical, false) { }
        /// <summary>
        /// reverseLayout is ignored. Android's LinearLayoutManager lays the items out from the far
        /// end when it is true.
        /// </summary>
        public LinearLayoutManager(Context context, int orientation, bool reverseLayout) { Orientation = orientation; }

        public int Orientation { get; set; }
        public int FindLastVisibleItemPosition() => LastShown;
    }

    public class GridLayoutManager : LinearLayoutManager
    {
        public GridLayoutManager(Context context, int spanCount) : this(context, spanCount, Vertical, false) { }
        public GridLayoutManager(Context context, int spanCount, int orientation, bool reverseLayout) : base(context, orientation, reverseLayout) { SpanCount = spanCount; }
        public int SpanCount { get; set; }
        internal override int Spans => SpanCount;
    }

    public class StaggeredGridLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        public StaggeredGridLayoutManager(int spanCount, int orientation) { SpanCount = spanCount; Orientation = orientation; }
        public int SpanCount { get; set; }
        public int Orientation { get; set; }
        internal override int Spans => SpanCount;

        /// <summary>The last shown position of each span (items fill the spans in turn).</summary>
        public int[] FindLastVisibleItemPositions(int[] into)
        {
            var result = into ?? new int[SpanCount];
            for (int span = 0; span < SpanCount; span++)
            {
                var last = LastShown - ((LastShown - span) % SpanCount + SpanCount) % SpanCount;
                result[span] = LastShown < 0 || last < FirstShown ? -1 : last;
            }
            return result;
        }
    }
}
