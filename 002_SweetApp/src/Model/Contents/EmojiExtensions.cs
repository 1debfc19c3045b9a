/*
 * Serializes one emoji or a sequence of emojis to JSON with Newtonsoft's default settings, using
 * the property names set by the JsonProperty attributes on ContentEmoji.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SweetApp.Model.Contents
{
	/// <summary>
	/// Emoji extensions.
	/// </summary>
	public static class EmojiExtensions
	{		
		/// <summary>
		/// Serialize the specified emojis into JSON.
		/// </summary>
		/// <returns>A JSON string.</returns>
		/// <param name="emojis">Emojis.</param>
		public static string Serialize(this ContentEmoji emoji) 
		{
			return JsonConvert.SerializeObject(emoji); 
		}

		/// <summary>
		/// Serialize the specified emojis into JSON.
		/// </summary>
		/// <returns>A JSON string.</returns>
		/// <param name="emojis">Emojis.</param>
		public static string Serialize(this IEnumerable<ContentEmoji> emojis) 
		{
			// A sequence becomes a JSON array, one object per emoji in enumeration order.
			return JsonConvert.SerializeObject(emojis); 
		}
	}
}
