// Stand-in for GiphyDotNet's Giphy manager: an HTTP client of the GIF web API at GIPHY_BASE_URL (default: SweetServer's address).
using System;
using System.Net.Http;
using System.Threading.Tasks;
using GiphyDotNet.Model.Parameters;
using GiphyDotNet.Model.Results;
using Newtonsoft.Json;

namespace GiphyDotNet.Manager
{
    public class Giphy
    {
        static readonly HttpClient _client = new HttpClient();

        readonly string _apiKey;

        public Giphy(string apiKey)
        {
            _apiKey = apiKey;
        }

        public Task<GiphySearchResult> GifSearch(SearchParameter searchParameter)
        {
            return GetAsync<GiphySearchResult>($"v1/gifs/search?api_key={Uri.EscapeDataString(_apiKey)}&q={Uri.EscapeDataString(searchParameter.Query ?? "")}&offset={searchParameter.Offset}");
        }

        public Task<GiphyIdResult> GetGifById(string id)
        {
            return GetAsync<GiphyIdResult>($"v1/gifs/{Uri.EscapeDataString(id)}?api_key={Uri.EscapeDataString(_apiKey)}");
        }

        static async Task<T> GetAsync<T>(string route)
        {
            // The address comes from GIPHY_BASE_URL or a local default, whereas GiphyDotNet sends
            // its requests to GIPHY's own web API.
            var baseUri = new Uri(Environment.GetEnvironmentVariable("GIPHY_BASE_URL") ?? "http://127.0.0.1:5080/");
            using (var response = await _client.GetAsync(new Uri(baseUri, route)))
            {
                response.EnsureSuccessStatusCode();
                return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
            }
        }
    }
}
