using System;
using Android.Text;
using Android.OS;

namespace Android.Text
{
	public static class SpannableStringExtensions
	{
		/// <summary>
		/// Sets the span on the whole string (no specified range).
		/// </summary>
		/// <param name="what">What.</param>
		/// <param name="flags">Flags.</param>
		public static void SetSpan(this SpannableString str, Java.Lang.Object what, SpanTypes flags)
		{
			str.SetSpan(what, 0, str.Length(), flags);
		}

		/// <summary>
		/// Creates the spannable from spans on the complete width.
		/// </summary>
		/// <returns>The spannable string.</returns>
		/// <param name="str">String.</param>
		/// <param name="flags">Flags.</param>
		/// <param name="whats">Whats.</param>
		public static SpannableString CreateFromSpans(string str, SpanTypes flags, params Java.Lang.Object[] whats)
		{
			var spannableStr = new SpannableString(str);
			foreach(var what in whats)
			{
				spannableStr.SetSpan(what, flags);
			}
			return spannableStr;
		}
	}

	public static class HtmlCompat
	{
		public static ISpanned FromHtml (this string source, FromHtmlOptions flags = FromHtmlOptions.ModeLegacy)
		{
			ISpanned result = null;
			if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
			{
				result = Html.FromHtml (source, flags);
			}
			else
			{
				result = Html.FromHtml (source);
			}
			return result;
		}
	}
}
