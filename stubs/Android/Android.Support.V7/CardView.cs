// Stand-in for Xamarin.Android.Support.v7.CardView: a frame with rounded corners (not drawn).
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Android.Support.V7.Widget
{
    public class CardView : FrameLayout
    {
        public CardView(Context context) : base(context) { }
        public CardView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public CardView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
    }
}

namespace Android.Support.V7.Widget.Helper
{
    /// <summary>Swipe and drag support for RecyclerView rows (the code imports the namespace only).</summary>
    public class ItemTouchHelper : RecyclerView.ItemDecoration { }
}
