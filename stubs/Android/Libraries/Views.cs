// Stand-in for the third-party Android views the app uses, without drawing: Felipecsl's GifImageView, chrisbanes'
// PhotoView, grantland's AutofitTextView and StickyListHeaders' list. They are found in layouts by their Java names.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Felipecsl.GifImageViewLibrary
{
    /// <summary>Shows a GIF from its bytes (its first frame: no animation is drawn).</summary>
    [Register("com/felipecsl/gifimageview/library/GifImageView")]
    public class GifImageView : ImageView
    {
        public GifImageView(Context context) : base(context) { }
        public GifImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public void SetBytes(byte[] bytes)
        {
            var bitmap = bytes == null ? null : BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length);
            SetImageDrawable(bitmap == null ? null : new BitmapDrawable(Resources, bitmap));
        }

        public void StartAnimation() { }
        public void StopAnimation() { }
    }
}

namespace UK.CO.Senab.Photoview
{
    public class PhotoViewAttacher : Java.Lang.Object
    {
        public interface IOnMatrixChangedListener : IJavaObject
        {
            void OnMatrixChanged(RectF rect);
        }
    }

    /// <summary>A zoomable image view; at scale 1 the image fills the view, and listeners hear of each new image.</summary>
    [Register("uk/co/senab/photoview/PhotoView")]
    public class PhotoView : ImageView
    {
        PhotoViewAttacher.IOnMatrixChangedListener _listener;

        public PhotoView(Context context) : base(context) { }
        public PhotoView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public float Scale { get; set; } = 1f;
        public void SetOnMatrixChangeListener(PhotoViewAttacher.IOnMatrixChangedListener listener) { _listener = listener; }

        public override void SetImageDrawable(Drawable drawable)
        {
            base.SetImageDrawable(drawable);
            if (drawable != null) _listener?.OnMatrixChanged(new RectF(0, 0, Width, Height));
        }
    }
}

namespace ME.Grantland.Widget
{
    /// <summary>A text view that shrinks its text to fit (the size is not computed without drawing).</summary>
    [Register("me/grantland/widget/AutofitTextView")]
    public class AutofitTextView : TextView
    {
        public AutofitTextView(Context context) : base(context) { }
        public AutofitTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public AutofitTextView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
    }
}

namespace AutoFitTextView
{
    /// <summary>The autofit helper of the older binding: the timeline imports its namespace only.</summary>
    public class AutofitHelper : Java.Lang.Object { }
}

namespace com.refractored.components.stickylistheaders
{
    public interface IStickyListHeadersAdapter : IListAdapter
    {
        View GetHeaderView(int position, View convertView, ViewGroup parent);
        long GetHeaderId(int position);
    }

    /// <summary>A list whose rows are grouped under headers: a header view comes before each group's first row.</summary>
    [Register("se/emilsjolander/stickylistheaders/StickyListHeadersListView")]
    public class StickyListHeadersListView : ListView
    {
        public StickyListHeadersListView(Context context) : base(context) { }
        public StickyListHeadersListView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        /// <summary>The row views, by position (the headers are not rows).</summary>
        public IReadOnlyList<View> Rows { get; private set; } = new View[0];

        internal override void Bind()
        {
            RemoveAllViews();
            var rows = new List<View>();
            var adapter = Adapter as IStickyListHeadersAdapter;
            for (int i = 0; adapter != null && i < adapter.Count; i++)
            {
                if (i == 0 || adapter.GetHeaderId(i) != adapter.GetHeaderId(i - 1))
                {
                    var header = adapter.GetHeaderView(i, null, this);
                    if (header != null) { (header.Parent as ViewGroup)?.RemoveView(header); AddView(header); }
                }
                var row = adapter.GetView(i, null, this);
                (row.Parent as ViewGroup)?.RemoveView(row);
                AddView(row);
                rows.Add(row);
            }
            Rows = rows;
        }

        public override int GetPositionForView(View view) => new List<View>(Rows).IndexOf(view);
    }
}
