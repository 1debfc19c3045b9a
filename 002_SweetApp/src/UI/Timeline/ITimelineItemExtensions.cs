/*
 * Serializes timeline items to JSON with Newtonsoft's default settings, one item as an object or a
 * sequence as an array.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

namespace SweetApp.UI.Timeline
{
	/// <summary>
	/// ITimelineItem extensions.
	/// </summary>
	public static class ITimelineItemExtensions
	{	
		/// <summary>
		/// Serialize the specified items into JSON.
		/// </summary>
		/// <returns>A JSON string.</returns>
		/// <param name="items">Items.</param>
		public static string Serialize(this ITimelineItem item) 
		{
			// Each item is written by its runtime type, so all members of the concrete class
			// appear, without type names.
			return JsonConvert.SerializeObject(item); 
		}

		/// <summary>
		/// Serialize the specified items into JSON.
		/// </summary>
		/// <returns>A JSON string.</returns>
		/// <param name="items">Items.</param>
		public static string Serialize(this IEnumerable<ITimelineItem> items) 
		{
			return JsonConvert.SerializeObject(items); 
		}
	}
}
