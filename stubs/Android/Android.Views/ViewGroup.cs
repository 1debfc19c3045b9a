// Stand-in for android.view.ViewGroup: an ordered list of child views and their layout params.
using System.Collections.Generic;
using Android.Content;
using Android.Util;

namespace Android.Views
{
    public class ViewGroup : View, IViewParent
    {
        readonly List<View> _children = new List<View>();

        public ViewGroup(Context context) : base(context) { }
        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public int ChildCount => _children.Count;
        public View GetChildAt(int index) => index >= 0 && index < _children.Count ? _children[index] : null;
        public int IndexOfChild(View child) => _children.IndexOf(child);

        public void AddView(View child) { AddView(child, -1); }
        /// <summary>
        /// A child without params gets match_parent width and wrap_content height, whereas the base
        /// ViewGroup on Android defaults to wrap_content in both directions.
        /// </summary>
        public void AddView(View child, int index) { AddView(child, index, child.LayoutParameters ?? NewLayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent)); }
        public void AddView(View child, LayoutParams @params) { AddView(child, -1, @params); }
        public void AddView(View child, int width, int height) { AddView(child, -1, NewLayoutParams(width, height)); }

        public virtual void AddView(View child, int index, LayoutParams @params)
        {
            if (child.Parent != null)
                throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            child.LayoutParameters = @params;
            child.Parent = this;
            // An index beyond the child count appends the child at the end, whereas Android throws
            // IndexOutOfBoundsException for it.
            _children.Insert(index < 0 || index > _children.Count ? _children.Count : index, child);
        }

        public virtual void RemoveView(View view)
        {
            if (_children.Remove(view)) view.Parent = null;
        }

        public virtual void RemoveAllViews()
        {
            foreach (var child in _children) child.Parent = null;
            _children.Clear();
        }

        /// <summary>The layout params this kind of group gives its children.</summary>
        internal virtual LayoutParams NewLayoutParams(int width, int height) => new MarginLayoutParams(width, height);

        public override View FindViewById(int id)
        {
            var found = base.FindViewById(id);
            for (int i = 0; found == null && i < _children.Count; i++) found = _children[i].FindViewById(id);
            return found;
        }

        public override View FindViewWithTag(Java.Lang.Object tag)
        {
            var found = base.FindViewWithTag(tag);
            for (int i = 0; found == null && i < _children.Count; i++) found = _children[i].FindViewWithTag(tag);
            return found;
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public LayoutParams(LayoutParams source) : this(source.Width, source.Height) { }
            public int Width { get; set; }
            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }
            public MarginLayoutParams(LayoutParams source) : base(source) { }
        }
    }
}
