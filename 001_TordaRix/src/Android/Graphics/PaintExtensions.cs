using Android.OS;

namespace Android.Graphics
{
	public static class PaintExtensions
	{
		public static void ApplyCustomTypeface(this Paint paint, Typeface tf)
		{
			var old_tf = paint.Typeface;
			var old_style = old_tf != null ? old_tf.Style : TypefaceStyle.Normal;
			var fake_style = old_style & ~tf.Style;
			if (fake_style.HasFlag(TypefaceStyle.Bold))
				paint.FakeBoldText = true;
			if (fake_style.HasFlag(TypefaceStyle.Italic))
				paint.TextSkewX = -0.25f;
			paint.SetTypeface(tf);
		}
	}

	public static class BitmapExtensions
	{
		/// <summary>
		/// Gets the count of alocated bytes corresponding to bytes per pixel.
		/// </summary>
		/// <returns>The byte count.</returns>
		/// <param name="bitmap">Bitmap.</param>
		public static int GetByteCountCompat(this Bitmap bitmap)
		{
			if ((int)Build.VERSION.SdkInt < 12)
			{
				// API 12 Required for API < 19 (HONEYCOMB)
				return bitmap.RowBytes * bitmap.Height;
			}
			else if (Build.VERSION.SdkInt < BuildVersionCodes.Kitkat)
			{
				// API 19 Required for AllocationByteCount (KITKAT)
				return bitmap.ByteCount;
			}
			else
			{
				return bitmap.AllocationByteCount;
			}
		}

		/// <summary>
		/// Gets the resized image of Bitmap.
		/// </summary>
		/// <returns>The resized bitmap.</returns>
		/// <param name="image">Image.</param>
		/// <param name="maxSize">Max size in pixel to allow for the bitmap</param>
		public static Bitmap GetResizedBitmap(this Bitmap image, int maxSize)
		{
			int width = image.Width;
			int height = image.Height;
			float scale = width / (float)height;

			if (scale > 1)
			{
				width = maxSize;
				height = (int)((float)width / scale);
			}
			else
			{
				height = maxSize;
				width = (int)((float)height * scale);
			}

			return Bitmap.CreateScaledBitmap(image, width, height, true);
		}
	}
}
