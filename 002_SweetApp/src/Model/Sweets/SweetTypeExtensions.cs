/*
 * Turns a SweetType value into display text by reading the Description attribute on its enum field
 * and looking that text up as a localization key.
 */
using System.ComponentModel;

using System.Collections.Generic;
using TordaRix;

using Xamarin.Forms;

namespace SweetApp.Model.Sweets
{
	public static class SweetTypeExtensions
	{
		/// <summary>
		/// Gets the localized description.
		/// </summary>
		/// <returns>The description.</returns>
		/// <param name="val">Value.</param>
		public static string ToDescriptionString(this SweetType val)
		{
			// val must be a named member of SweetType, or GetField finds no field; only the first
			// Description attribute is used.
			var attributes = (DescriptionAttribute[])val.GetType().GetField(val.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);

			if (attributes.IsNotEmpty())
			{
				string title = attributes[0].Description;
				return DependencyService.Get<TordaRix.ILocalizableString> ().LocalizedString(title);
			}
			else
			{
				return string.Empty;
			}
		}


	}
}
