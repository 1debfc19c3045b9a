/*
 * Scales a real size to fit inside a bounding size while keeping its aspect ratio.
 */
namespace System.Drawing
{
	public static class SizeFExtensions
	{
		public static SizeF WithAspectRatio(this SizeF boundingSize, SizeF realSize)
		{
			var scaledSize = new SizeF(0, 0);

			var boundingRatio = boundingSize.Width / boundingSize.Height;
			var realRatio = realSize.Width / realSize.Height;
			// A box relatively wider than the content fits on height: real 100x50 in box 300x100
			// (ratio 3 > 2) gives height 100 and width 200.
			if (boundingRatio > realRatio)
			{
				scaledSize.Height = boundingSize.Height;
				scaledSize.Width = realSize.Width * (boundingSize.Height / realSize.Height);
			}
			else
			{
				scaledSize.Width = boundingSize.Width;
				scaledSize.Height = realSize.Height * (boundingSize.Width / realSize.Width);
			}

			return scaledSize;
		}
	}
}
