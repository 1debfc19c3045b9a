/*
 * Reads the Description attribute of a SweetVisibility field and returns its text unlocalized, so
 * callers can build further localization keys from it.
 */
using System.ComponentModel;

using System.Collections.Generic;
using TordaRix;

namespace SweetApp.Model.Sweets
{
	public static class SweetVisibilityExtensions
	{
		/// <summary>
		/// Returns the description-key associated with this visibility.
		/// </summary>
		/// <returns>The description key string.</returns>
		/// <param name="val">Value.</param>
		public static string ToDescriptionKeyString(this SweetVisibility val)
		{
			var attributes = (DescriptionAttribute[])val.GetType().GetField(val.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);

			if (attributes.IsNotEmpty())
			{
				return attributes[0].Description;
			}
			else
			{
				// A member without a Description attribute yields an empty key.
				return string.Empty;
			}
		}
	}
}
