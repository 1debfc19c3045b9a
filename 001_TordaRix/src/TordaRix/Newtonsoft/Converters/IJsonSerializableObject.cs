using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TordaRix.Newtonsoft.Converters
{
    /// <summary>
    /// Object mapped to and from JSON by hand, through <see cref="JsonCreationConverter{T}"/>.
    /// </summary>
    public interface IJsonSerializableObject
    {
        JObject Serialize(JsonSerializer serializer);

        void Populate(JObject jObject, JsonSerializer serializer);
    }
}
