/*
 * Maps each legal page type to the base name of its HTML file, e.g. TOS to tos.
 */
using System;

namespace SweetApp.UI
{
	/// <summary>
	/// Extensions to the LegalType enumeration
	/// </summary>
	public static class LegalTypeExtensions
	{		
		/// <summary>
		/// Gets the name of the HTML file for a given legal type.
		/// </summary>
		/// <returns>The HTML file name</returns>
		/// <param name="type">Type.</param>
		public static string GetHTMLFileName(this LegalType type)
		{
			switch (type) {
			case LegalType.Confidential:
				return "confidential";

			case LegalType.Mentions:
				return "mentions";

			case LegalType.TOS:
				return "tos";

			// Any other value gives null, so callers must handle a missing file name.
			default:
				return null;
			}
		}	
	}
}
