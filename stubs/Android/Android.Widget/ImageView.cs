// Stand-in for android.widget.ImageView and ImageButton: the view keeps the drawable it shows (no pixels).
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class ImageView : View
    {
        public ImageView(Context context) : this(context, null) { }
        public ImageView(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }
        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            if (attrs is XmlAttributeSet a && a["src"] is string src)
                Drawable = src.StartsWith("#") ? new ColorDrawable(Color.ParseColor(src)) : Resources.GetDrawable(Resources.RefId(src));
        }

        /// <summary>What the view shows, null for nothing.</summary>
        public Drawable Drawable { get; private set; }

        public virtual void SetImageDrawable(Drawable drawable) { Drawable = drawable; }
        /// <summary>
        /// A null bitmap leaves Drawable null in this stub, unlike Android, which still sets a
        /// BitmapDrawable that holds no bitmap.
        /// </summary>
        public virtual void SetImageBitmap(Bitmap bm) { SetImageDrawable(bm == null ? null : new BitmapDrawable(Resources, bm)); }
        public virtual void SetImageResource(int resId) { SetImageDrawable(resId == 0 ? null : Resources.GetDrawable(resId)); }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { }
        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ImageButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
    }
}
