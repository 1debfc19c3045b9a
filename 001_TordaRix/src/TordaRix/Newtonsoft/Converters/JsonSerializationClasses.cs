using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Reflection;

namespace TordaRix.Newtonsoft.Converters
{
    /// <summary>
    /// Base converter for JSON serializable classes.
    /// </summary>
    public abstract class JsonCreationConverter<T> : JsonConverter where T : IJsonSerializableObject
    {
        /// <summary>
        /// Creates an instance of objectType.
        /// </summary>
        /// <param name="objectType">Type of the object.</param>
        /// <param name="jObject">The object data.</param>
        /// <returns></returns>
        protected abstract T Create(Type objectType, JObject jObject);

        /// <summary>
        /// Can this class convert the informed type.
        /// </summary>
        /// <param name="objectType">Type of the object.</param>
        /// <returns></returns>
        public override bool CanConvert(Type objectType)
        {
            return typeof(T).IsAssignableFrom(objectType);
        }

        /// <summary>
        /// Reads the json.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="objectType">Type of the object.</param>
        /// <param name="existingValue">The existing value of object being read.</param>
        /// <param name="serializer">The calling serializer.</param>
        /// <returns></returns>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Load JObject from stream

            JObject jObject = JObject.Load(reader);

            // Create target object based on JObject

            var target = Create(objectType, jObject);

            try
            {
                // Populate the object properties

                target.Populate(jObject, serializer);
            }
            catch (Exception exc)
            {
                System.Diagnostics.Debug.WriteLine(exc);

                // just ignore this one...
                // return null so that we know that it was actually not deserialized

                return null;
            }

            return target;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (value is T target)
            {
                JObject jObject = target.Serialize(serializer);
                writer.WriteToken(jObject.CreateReader());
            }
            else
            {
                throw new NotImplementedException();
            }
        }
    }

    /// <summary>
    /// Base converter that creates an object and populates it from the JSON data.
    /// </summary>
    public abstract class JsonPopulateCreationConverter<T> : JsonConverter
    {
        /// <summary>
        /// Creates an instance of objectType, which will be populated in <see cref="ReadJson(JsonReader, Type, object, JsonSerializer)"/>.
        /// </summary>
        /// <param name="objectType">Type of the object.</param>
        /// <param name="jObject">The object data.</param>
        /// <returns></returns>
        protected abstract T Create(Type objectType, JObject jObject);

        /// <summary>
        /// Can this class convert the informed type.
        /// </summary>
        /// <param name="objectType">Type of the object.</param>
        /// <returns></returns>
        public override bool CanConvert(Type objectType)
        {
            return typeof(T).IsAssignableFrom(objectType);
        }

        /// <summary>
        /// Reads the json.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="objectType">Type of the object.</param>
        /// <param name="existingValue">The existing value of object being read.</param>
        /// <param name="serializer">The calling serializer.</param>
        /// <returns></returns>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Load JObject from stream

            JObject jObject = JObject.Load(reader);

            // Create target object based on JObject

            var target = Create(objectType, jObject);

            // Populate the object properties

            using (var objectReader = jObject.CreateReader(reader))
                serializer.Populate(objectReader, target);

            return target;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotImplementedException();
        }
    }
}
