using Android.Content;
using Android.Util;

namespace TordaRix.Droid.UI
{
	/// <summary>
	/// A tint image view that stays square: its height is its width (grid cells).
	/// </summary>
	public class SquaredTintImageView : TintImageView
	{
		public SquaredTintImageView(Context context) : base(context) { }
		public SquaredTintImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public SquaredTintImageView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }

		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			base.OnMeasure(widthMeasureSpec, widthMeasureSpec);
		}
	}
}
