/*
 * Searches the GIF catalogue and keeps the results with image bytes fetched on demand. GiphyHelper
 * runs searches and id lookups through Task.Run and returns raw Data items.
 * GiphySearchResultWrapper stores those items in one list beside two byte caches at matching
 * indexes. Callers add pages with AddRange, then ask for sizes, stills or animations by position;
 * each image is downloaded once and reused afterwards.
 */
using GiphyDotNet.Model.GiphyImage;
using GiphyDotNet.Model.Parameters;
using GiphyDotNet.Model.Results;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace SweetApp.Helpers
{
    public class GiphySearchResultWrapper
    {
        /// <summary>
        /// These three lists stay the same length, so one index names an item and both of its
        /// cached downloads.
        /// </summary>
        readonly IList<Data> _data = new List<Data>();
        readonly IList<byte[]> _imagesStill = new List<byte[]>();
        readonly IList<byte[]> _gifs = new List<byte[]>();

        public GiphySearchResultWrapper()
        { }

        public GiphySearchResultWrapper(GiphySearchResult result)
        {
            AddRange(result.Data);
        }

        public int Count => _data.Count;
        public void AddRange(IEnumerable<Data> enumerable)
        {
            _data.AddRange(enumerable);
            // Passing null with the item count gives each new item empty cache slots, which the
            // getters fill on first request.
            _imagesStill.AddRangeWithValue(null, enumerable.Count());
            _gifs.AddRangeWithValue(null, enumerable.Count());
        }

        public void Clear()
        {
            _data.Clear();
            _imagesStill.Clear();
            _gifs.Clear();
        }

        public Data this[int index]
        {
            get => _data[index];
            set => _data[index] = value;
        }

        public SizeF GetImageSize(int index)
        {
            var data = _data[index];
            var height = data.Images.FixedHeight.Height;
            var width = data.Images.FixedHeight.Width;

            // Width and height arrive as text from the fixed-height rendition, so "200" and "113"
            // give a SizeF of 200 by 113.
            return new SizeF(float.Parse(width), float.Parse(height));
        }

        public async Task<byte[]> GetImageStillAsync(int index, System.Threading.CancellationToken ct)
        {
            var image = _imagesStill[index];
            // A cached still is returned without network access; otherwise the small still
            // rendition is downloaded and stored for next time.
            if (image == null)
            {
                using (var client = new HttpClient())
                {
                    try
                    {
                        image = await HttpClientExtensions
                            .GetByteArrayAsync(client,
                                new Uri(_data[index].Images.FixedHeightSmallStill.Url),
                                ct);
                        _imagesStill[index] = image;
                    }
                    catch (UriFormatException e)
                    {
                        // A malformed URL is only logged, so null is returned and the slot stays
                        // empty for a later attempt.
                        Console.WriteLine(e);
                    }
                }
            }

            return image;
        }

        public string GetImageStillUrl(int index)
        {
            return _data[index].Images.FixedHeightSmallStill.Url;
        }
        public async Task<byte[]> GetImageAsync(int index, System.Threading.CancellationToken ct)
        {
            var gif = _gifs[index];
            // This caches like the still but uses the small animated rendition; download errors
            // and cancellation reach the caller.
            if (gif == null)
            {
                using (var client = new HttpClient())
                {
                    gif = await HttpClientExtensions
                        .GetByteArrayAsync(client,
                            new Uri(_data[index].Images.FixedHeightSmall.Url),
                        ct);
                    _gifs[index] = gif;
                }
            }

            return gif;
        }
    }
    public class GiphyHelper
        : IDisposable
    {
        public async Task<Data[]> SearchAsync(string parameter, int offset)
        {
            var searchParameter = new SearchParameter
            {
                Query = parameter,
                Offset = offset,
            };
            // The search runs through Task.Run, so it starts on the thread pool; a null result
            // turns into an empty array.
            var result = await Task.Run(async () => (await _giphy.GifSearch(searchParameter)));
            if (result != null)
                return result.Data;
            return new Data[] { };
        }

        public async Task<Data> GetById(string id)
        {
            var result = await Task.Run(async () =>
            {
                try
                {
                    return (await _giphy.GetGifById(id));
                }
                catch (Exception)
                {
                    // Any exception from the lookup becomes null, the same value returned when no
                    // result comes back.
                    return null;
                }
            });
            if (result != null)
                return result.Data;
            return null;
        }

        /// <summary>
        /// Built with the key from App when the helper is created; Dispose only drops this
        /// reference.
        /// </summary>
        GiphyDotNet.Manager.Giphy _giphy = new GiphyDotNet.Manager.Giphy(App.GiphyApiKey);

        public void Dispose()
        {
            _giphy = null;
        }
    }
}
