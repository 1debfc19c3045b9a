/*
 * Null and emptiness checks and safe value reads for Json.NET tokens, so a missing property and an
 * explicit JSON null are handled alike. JObjectExtensions builds a reader over a JObject that
 * copies its parsing settings from another reader.
 */
using System;
using Newtonsoft.Json;

namespace Newtonsoft.Json.Linq
{
	public static class JsonExtensions
	{
		public static bool IsNull(this JToken token)
		{
			return token == null || token.Type == JTokenType.Null;
		}

		public static bool IsNullOrEmpty(this JToken token)
		{
			// Empty means a missing token, JSON null, an object or array with no children, or an
			// empty string; numbers, booleans and whitespace-only strings are not empty.
			return (token == null) ||
				(token.Type == JTokenType.Null) ||
				(token.Type == JTokenType.Object && !token.HasValues) ||
				(token.Type == JTokenType.Array && !token.HasValues) ||
				(token.Type == JTokenType.String && token.ToString() == string.Empty) ||
				(token.Type == JTokenType.Null);
		}

		public static T ValueOrDefault<T>(this JToken token)
		{
			// Both a C# null (absent property) and a JSON null token give default(T) instead of
			// reaching Value<T>.
			if (token.IsNull())
			{
				return default(T);
			}
			return token.Value<T>();
		}
	}

	public static class JObjectExtensions
	{
		public static JsonReader CreateReader(this JObject jObject, JsonReader reader)
		{
			var jObjReader = jObject.CreateReader();

			jObjReader.Culture = reader.Culture;
			jObjReader.DateFormatString = reader.DateFormatString;
			jObjReader.DateParseHandling = reader.DateParseHandling;
			jObjReader.DateTimeZoneHandling = reader.DateTimeZoneHandling;
			jObjReader.FloatParseHandling = reader.FloatParseHandling;
			jObjReader.MaxDepth = reader.MaxDepth;
			jObjReader.SupportMultipleContent = reader.SupportMultipleContent;

			return jObjReader;
		}

		public static bool FieldExists(this JObject jObject, string fieldName)
		{
			// The JObject indexer returns null only for an absent name, so a field present with a
			// JSON null value still counts as existing.
			return jObject[fieldName] != null;
		}
	}
}
