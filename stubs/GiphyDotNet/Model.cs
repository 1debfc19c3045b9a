// Stand-in for GiphyDotNet's models: the GIF web API's fields that SweetApp reads.
using Newtonsoft.Json;

namespace GiphyDotNet.Model.Parameters
{
    public class SearchParameter
    {
        public string Query { get; set; }

        public int Offset { get; set; }
    }
}

namespace GiphyDotNet.Model.Results
{
    using GiphyDotNet.Model.GiphyImage;

    /// <summary>
    /// Only data is mapped here, while GiphyDotNet's search result also carries the reply's
    /// pagination and meta objects.
    /// </summary>
    public class GiphySearchResult
    {
        [JsonProperty("data")]
        public Data[] Data { get; set; }
    }

    public class GiphyIdResult
    {
        [JsonProperty("data")]
        public Data Data { get; set; }
    }
}

namespace GiphyDotNet.Model.GiphyImage
{
    public class Data
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("images")]
        public Images Images { get; set; }
    }

    public class Images
    {
        [JsonProperty("fixed_height")]
        public Rendition FixedHeight { get; set; }

        [JsonProperty("fixed_height_small")]
        public Rendition FixedHeightSmall { get; set; }

        [JsonProperty("fixed_height_small_still")]
        public Rendition FixedHeightSmallStill { get; set; }

        [JsonProperty("fixed_width_still")]
        public Rendition FixedWidthStill { get; set; }

        [JsonProperty("downsized")]
        public Rendition Downsized { get; set; }
    }

    public class Rendition
    {
        [JsonProperty("url")]
        public string Url { get; set; }

        [JsonProperty("width")]
        public string Width { get; set; }

        [JsonProperty("height")]
        public string Height { get; set; }
    }
}
