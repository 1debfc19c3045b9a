// Stand-in for Xamarin.Android.Support v4 (compat, core-ui): permission helpers, ViewPager with PagerAdapter, and
// SwipeRefreshLayout. The stand-in device grants every permission.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.App
{
    public static class ActivityCompat
    {
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode) { activity.RequestPermissions(permissions, requestCode); }
        public static bool ShouldShowRequestPermissionRationale(Activity activity, string permission) => activity.ShouldShowRequestPermissionRationale(permission);
    }
}

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        public static Permission CheckSelfPermission(Context context, string permission) => context.CheckSelfPermission(permission);
        public static Android.Graphics.Color GetColor(Context context, int id) => context.Resources.GetColor(id);
    }
}

namespace Android.Support.V4.Content.Res
{
    /// <summary>The code imports the namespace only.</summary>
    public static class ResourcesCompat { }
}

namespace Android.Support.V4.View
{
    /// <summary>Gives a ViewPager its pages: InstantiateItem adds a page view to the pager and returns its key object.</summary>
    public abstract class PagerAdapter : Java.Lang.Object
    {
        public const int PositionUnchanged = -1;
        public const int PositionNone = -2;
        internal event EventHandler Changed;

        public abstract int Count { get; }
        public abstract bool IsViewFromObject(Android.Views.View view, Java.Lang.Object @object);
        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) => throw new Java.Lang.Exception("Required method instantiateItem was not overridden");
        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) => throw new Java.Lang.Exception("Required method destroyItem was not overridden");
        public virtual int GetItemPosition(Java.Lang.Object @object) => PositionUnchanged;
        public void NotifyDataSetChanged() { Changed?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>Shows one page at a time; keeps the pages next to the current one instantiated, as Android does.</summary>
    public class ViewPager : ViewGroup
    {
        PagerAdapter _adapter;
        int _currentItem;
        readonly Dictionary<int, Java.Lang.Object> _pages = new Dictionary<int, Java.Lang.Object>();

        public ViewPager(Context context) : base(context) { }
        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public event EventHandler<PageSelectedEventArgs> PageSelected;

        public PagerAdapter Adapter
        {
            get => _adapter;
            set
            {
                if (_adapter != null)
                {
                    _adapter.Changed -= OnChanged;
                    foreach (var page in _pages.ToList()) _adapter.DestroyItem(this, page.Key, page.Value);
                }
                _pages.Clear();
                _adapter = value;
                _currentItem = 0;
                if (_adapter != null) _adapter.Changed += OnChanged;
                Populate();
            }
        }

        public int CurrentItem
        {
            get => _currentItem;
            set => SetCurrentItem(value, true);
        }

        /// <summary>
        /// A limit below 1 is kept as it is, so 0 instantiates only the current page. Android's
        /// ViewPager raises any value below 1 to 1.
        /// </summary>
        public int OffscreenPageLimit { get; set; } = 1;

        public void SetCurrentItem(int item, bool smoothScroll)
        {
            if (_adapter == null || _adapter.Count == 0) return;
            item = Math.Max(0, Math.Min(item, _adapter.Count - 1));
            var changed = item != _currentItem;
            _currentItem = item;
            Populate();
            // smoothScroll is ignored and the page changes at once. Android's ViewPager animates
            // the move when it is true.
            if (changed) PageSelected?.Invoke(this, new PageSelectedEventArgs(item));
        }

        /// <summary>The view of the current page.</summary>
        public Android.Views.View CurrentPageView
        {
            get
            {
                if (!_pages.TryGetValue(_currentItem, out var key)) return null;
                for (int i = 0; i < ChildCount; i++) if (_adapter.IsViewFromObject(GetChildAt(i), key)) return GetChildAt(i);
                return null;
            }
        }

        void OnChanged(object sender, EventArgs e)
        {
            // Only PositionNone is acted on here. Any other position that GetItemPosition returns
            // leaves the page under its old key, while Android's ViewPager moves the page to that
            // new position.
            foreach (var page in _pages.ToList())
                if (_adapter.GetItemPosition(page.Value) == PositionNone || page.Key >= _adapter.Count)
                {
                    _adapter.DestroyItem(this, page.Key, page.Value);
                    _pages.Remove(page.Key);
                }
            _currentItem = Math.Max(0, Math.Min(_currentItem, _adapter.Count - 1));
            Populate();
        }

        const int PositionNone = PagerAdapter.PositionNone;

        void Populate()
        {
            if (_adapter == null) return;
            var first = Math.Max(0, _currentItem - OffscreenPageLimit);
            var last = Math.Min(_adapter.Count - 1, _currentItem + OffscreenPageLimit);
            foreach (var page in _pages.Where(p => p.Key < first || p.Key > last).ToList())
            {
                _adapter.DestroyItem(this, page.Key, page.Value);
                _pages.Remove(page.Key);
            }
            for (int position = first; position <= last; position++)
                if (!_pages.ContainsKey(position)) _pages[position] = _adapter.InstantiateItem(this, position);
        }

        public class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position) { Position = position; }
            public int Position { get; }
        }
    }
}

namespace Android.Support.V4.Widget
{
    public class SwipeRefreshLayout : ViewGroup
    {
        public SwipeRefreshLayout(Context context) : base(context) { }
        public SwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public event EventHandler Refresh;
        public bool Refreshing { get; set; }
        /// <summary>
        /// Ignores the colours it is given. The library's version sets the colours of the refresh
        /// spinner.
        /// </summary>
        public void SetColorSchemeResources(params int[] colorResIds) { }

        /// <summary>The pull-to-refresh gesture (stand-in: sent by the device): shows the spinner and raises Refresh.</summary>
        public void PerformRefresh()
        {
            if (!Enabled || Refreshing) return;
            Refreshing = true;
            Refresh?.Invoke(this, EventArgs.Empty);
        }
    }
}
