using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;

namespace SweetApp.Droid.Timeline
{
    /// <summary>
    /// Leaves a vertical space (in pixels) below each item of a list.
    /// </summary>
    public class VerticalSpaceItemDecoration : RecyclerView.ItemDecoration
    {
        private readonly int _verticalSpaceHeight;

        public VerticalSpaceItemDecoration(int verticalSpaceHeight)
        {
            _verticalSpaceHeight = verticalSpaceHeight;
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            outRect.Bottom = _verticalSpaceHeight;
        }
    }
}
