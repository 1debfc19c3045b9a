// Stand-in for Refractored.Controls.CircleImageView: an ImageView with a border (width, colour) and fill colour; no drawing.
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Widget;

namespace Refractored.Controls
{
    public class CircleImageView : ImageView
    {
        public CircleImageView(Context context) : this(context, null) { }
        public CircleImageView(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }
        public CircleImageView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            // Only civ_border_width is read here, whereas the library also reads its colour
            // attributes.
            if (attrs is XmlAttributeSet a)
            {
                if (a.Custom("civ_border_width") is string width) BorderWidth = (int)Resources.Dimension(width);
            }
        }

        public int BorderWidth { get; set; }
    }
}
