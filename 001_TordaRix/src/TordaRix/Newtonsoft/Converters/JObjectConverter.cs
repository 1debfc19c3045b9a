using System;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace TordaRix.Newtonsoft.Converters
{
    /// <summary>
    /// Custom Json.Net converter that will construct a JObject from the open JSON reader and call a specified constructor function on 
    /// the class we are converting. Works with complex data structures.
    /// </summary>
    /// <typeparam name="T">Class we're to convert to. Must be a JSON serializable class.</typeparam>
    public class JObjectConverter<T> : JsonConverter where T : new()
    {
        /// <summary>
        /// Write the object to json
        /// </summary>
        /// <param name="writer">The writer</param>
        /// <param name="value">The value.</param>
        /// <param name="serializer">The serializer.</param>
        /// <exception cref="System.NotImplementedException"></exception>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Check if this class can convert informed type
        /// </summary>
        /// <param name="objectType"></param>
        /// <returns>True if the object type is convertible</returns>
        public override bool CanConvert(Type objectType)
        {
            return typeof(T).GetTypeInfo().IsAssignableFrom(objectType.GetTypeInfo());
        }

        /// <summary>
        /// Reads the JSON and converts it to a new object of specified class
        /// </summary>
        /// <param name="reader">The reader to read our JSON from.</param>
        /// <param name="objectType">Type of the object that we're reading.</param>
        /// <param name="existingValue">The existing value of the object.</param>
        /// <param name="serializer">The serializer deserializing the JSON.</param>
        /// <returns>Returns new object from the JSON data.</returns>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType != JsonToken.StartObject)
            {
                return null;
            }

            JObject jObject = JObject.Load(reader);

            return (T)Activator.CreateInstance(typeof(T), new object[] { jObject, serializer });
        }
    }
}
