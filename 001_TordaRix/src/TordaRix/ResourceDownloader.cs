using Newtonsoft.Json;
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;

namespace TordaRix
{
    /// <summary>
    /// Utility for caching and downloading images.
    /// </summary>
    public static class ResourceDownloader
    {
        #region Properties

        private const string CacheDirectoryName = "cachedResources";

        /// <summary>
        /// Specifies the directory where the downloaded resources will be stored.
        /// The default is <see cref="SaveAndLoadFile.ApplicationDirectory.Temp"/>, which is removed when operating system needs space.
        /// </summary>
        public static SaveAndLoadFile.ApplicationDirectory DirectoryType = SaveAndLoadFile.ApplicationDirectory.Temp;

        #endregion

        #region GetCachedImageAsync methods

        /// <summary>
        /// Gets the specified cached image. Created the cached image if it doesn't exist.
        /// </summary>
        /// <param name="arguments">Arguments.</param>
        /// <returns></returns>
        public static Task<CachedImage> GetCachedImageAsync(CachedImageArguments arguments)
        {
            var cts = new CancellationTokenSource();

            return GetCachedImageAsync(arguments, cts.Token);
        }

        /// <summary>
        /// Gets the specified cached image. Created the cached image if it doesn't exist.
        /// </summary>
        /// <param name="arguments">Arguments.</param>
        /// <param name="ct">Cancellation token.</param>
        /// <returns></returns>
        public static async Task<CachedImage> GetCachedImageAsync(CachedImageArguments arguments, CancellationToken ct)
        {
            var result = await GetCachedImageWithStateAsync(arguments, ct);

            return result.Item1;
        }

        /// <summary>
        /// Gets the specified cached image. Created the cached image if it doesn't exist.
        /// </summary>
        /// <param name="arguments">Arguments.</param>
        /// <returns></returns>
        public static Task<Tuple<CachedImage, bool>> GetCachedImageWithStateAsync(CachedImageArguments arguments)
        {
            var cts = new CancellationTokenSource();

            return GetCachedImageWithStateAsync(arguments, cts.Token);
        }

        /// <summary>
        /// Gets the specified cached image. Created the cached image if it doesn't exist.
        /// </summary>
        /// <param name="arguments">Arguments.</param>
        /// <param name="ct">Cancellation token.</param>
        /// <returns></returns>
        public static async Task<Tuple<CachedImage, bool>> GetCachedImageWithStateAsync(CachedImageArguments arguments, CancellationToken ct)
        {
            CachedImage image = null;
            var result = new Tuple<CachedImage, bool>(null, false);

            try
            {
                var loadedFromDisk = true;

                // try to get image from cache:
                image = GetImageFromCacheAndSerialize(arguments);
                ct.ThrowIfCancellationRequested();

                if (image == null)
                {
                    // try to download image
                    loadedFromDisk = false;

                    using (HttpClient client = new HttpClient())
                    {
                        var data = await client.GetByteArrayAsync(arguments.Uri, ct);
                        ct.ThrowIfCancellationRequested();
                        image = GetCachedImageFromByteArrayAndSerialize(data, arguments);
                        ct.ThrowIfCancellationRequested();
                    }
                }

                result = new Tuple<CachedImage, bool>(image, loadedFromDisk);
            }
            catch (WebException ex)
            {
                HandleException(arguments, ex, ref image);
                result = new Tuple<CachedImage, bool>(image, false);
            }
            catch (HttpRequestException ex)
            {
                HandleException(arguments, ex, ref image);
                result = new Tuple<CachedImage, bool>(image, false);
            }
            catch (JsonException ex)
            {
                HandleException(arguments, ex, ref image);
                result = new Tuple<CachedImage, bool>(image, false);
            }

            return result;
        }

        #endregion

        #region GetCachedImage methods

        /// <summary>
        /// Gets the specified cached image. Created the cached image if it doesn't exist.
        /// </summary>
        /// <param name="arguments">Arguments.</param>
        /// <returns></returns>
        public static CachedImage GetCachedImage(CachedImageArguments arguments)
        {
            var cts = new CancellationTokenSource();

            return GetCachedImage(arguments, cts.Token);
        }

        /// <summary>
        /// Gets the specified cached image. Created the cached image if it doesn't exist.
        /// </summary>
        /// <param name="arguments">Arguments.</param>
        /// <param name="ct">Cancellation token.</param>
        /// <returns></returns>
        public static CachedImage GetCachedImage(CachedImageArguments arguments, CancellationToken ct)
        {
            var result = GetCachedImageWithState(arguments, ct);

            return result.Item1;
        }

        /// <summary>
        /// Gets the specified cached image. Created the cached image if it doesn't exist.
        /// </summary>
        /// <param name="arguments">Arguments.</param>
        /// <returns></returns>
        public static Tuple<CachedImage, bool> GetCachedImageWithState(CachedImageArguments arguments)
        {
            var cts = new CancellationTokenSource();

            return GetCachedImageWithState(arguments, cts.Token);
        }

        /// <summary>
        /// Gets the specified cached image. Created the cached image if it doesn't exist.
        /// </summary>
        /// <param name="arguments">Arguments.</param>
        /// <param name="ct">Cancellation token.</param>
        /// <returns></returns>
        public static Tuple<CachedImage, bool> GetCachedImageWithState(CachedImageArguments arguments, CancellationToken ct)
        {
            CachedImage image = null;
            Tuple<CachedImage, bool> result = null;

            try
            {
                var loadedFromDisk = true;

                // try to get image from cache:
                image = GetImageFromCacheAndSerialize(arguments);
                ct.ThrowIfCancellationRequested();

                if (image == null)
                {
                    // try to download image
                    loadedFromDisk = false;

                    using (WebClient client = new WebClient())
                    {
                        var data = client.DownloadData(arguments.Uri.AbsoluteUri);
                        ct.ThrowIfCancellationRequested();
                        image = GetCachedImageFromByteArrayAndSerialize(data, arguments);
                        ct.ThrowIfCancellationRequested();
                    }
                }

                result = new Tuple<CachedImage, bool>(image, loadedFromDisk);
            }
            catch (WebException ex)
            {
                HandleException(arguments, ex, ref image);
                result = new Tuple<CachedImage, bool>(image, false);
            }
            catch (JsonException ex)
            {
                HandleException(arguments, ex, ref image);
                result = new Tuple<CachedImage, bool>(image, false);
            }

            return result;
        }

        #endregion

        #region IsCached methods

        /// <summary>
        /// Determines whether the cache contains the resource specified in the <see cref="CachedImageArguments"/>.
        /// This method does not take the validity into account.
        /// </summary>
        /// <returns><c>true</c> if the resource is cached, <c>false</c> otherwise.</returns>
        /// <param name="arguments">Arguments.</param>
        public static bool IsCached(CachedImageArguments arguments)
        {
            return IsCached(arguments.Uri);
        }

        /// <summary>
        /// Determines whether the cache contains the resource specified by URI.
        /// This method does not take the validity into account.
        /// </summary>
        /// <param name="resourceUri">The resource URI.</param>
        /// <returns><c>true</c> if the resource is cached, <c>false</c> otherwise.</returns>
        public static bool IsCached(Uri resourceUri)
        {
            return SaveAndLoadFile.FileExists(GetCachedFileName(resourceUri), DirectoryType);
        }

        #endregion

        #region IsCachedAndValid methods

        /// <summary>
        /// Determines whether the cache contains and has a valid cached object for the resource specified in the <see cref="CachedImageArguments"/>.
        /// This method does take the validity into account. An expired resource will return false here.
        /// </summary>
        /// <returns><c>true</c> if the resource is cached, and the cached object is valid, <c>false</c> otherwise.</returns>
        /// <param name="arguments">Arguments.</param>
        public static bool IsCachedAndValid(CachedImageArguments arguments)
        {
            return IsCachedAndValid(arguments.Uri);
        }

        /// <summary>
        /// Determines whether the cache contains and has a valid cached object for the resource specified in the URI provided.
        /// This method does take the validity into account. An expired resource will return false here.
        /// </summary>
        /// <returns><c>true</c> if the resource is cached, and the cached object is valid, <c>false</c> otherwise.</returns>
        public static bool IsCachedAndValid(Uri resourceUri)
        {
            if (IsCached(resourceUri))
            {
                var slot = DeserializeResourceSlot(resourceUri);

                return IsValidSlot(slot);
            }

            return false;
        }

        #endregion

        #region DeleteCachedImage methods

        /// <summary>
        /// Deletes the cached image data for the specified resource. This ignores validity.
        /// </summary>
        /// <param name="arguments">Arguments.</param>
        public static void DeleteCachedImage(CachedImageArguments arguments)
        {
            DeleteCachedImage(arguments.Uri);
        }

        /// <summary>
        /// Deletes the cached image data for the specified resource. This ignores validity.
        /// </summary>
        /// <param name="resourceUri">Resource URI.</param>
        public static void DeleteCachedImage(Uri resourceUri)
        {
            if (IsCached(resourceUri))
            {
                SaveAndLoadFile.RemoveFile(GetCachedFileName(resourceUri), DirectoryType);
            }
        }

        #endregion

        #region CleanupCache methods

        /// <summary>
        /// Removes all expired data from the cache.
        /// </summary>
        /// <returns>Task.</returns>
        public static Task CleanupCacheAsync()
        {
            return Task.Run(() => CleanupCache());
        }

        /// <summary>
        /// Removes all expired data from the cache.
        /// </summary>
        public static void CleanupCache()
        {
            var docFolder = SaveAndLoadFile.GetFolderPath(DirectoryType);
            var folder = System.IO.Path.Combine(docFolder, CacheDirectoryName);

            if (Directory.Exists(folder))
            {
                var exceptions = new System.Collections.Generic.List<Exception>();

                foreach (var file in Directory.EnumerateFiles(folder))
                {
                    try
                    {
                        ResourceSlot slot = JsonConvert.DeserializeObject<ResourceSlot>(SaveAndLoadFile.LoadText(file, DirectoryType));

                        if (!IsValidSlot(slot))
                        {
                            File.Delete(file);
                        }
                    }
                    catch (Exception ex)
                    {
                        // we want to handle all exceptions and wait until the end of the process to rethrow
                        exceptions.Add(ex);
                    }
                }

                if (exceptions.Count > 0)
                {
                    throw new AggregateException(exceptions);
                }
            }
        }

        #endregion

        #region Private Methods

        [DataContract]
        private sealed class ResourceSlot
        {
            [DataMember]
            public DateTime CreationDate { get; set; }

            [DataMember]
            public TimeSpan Validity { get; set; }

            [DataMember]
            public byte[] Data { get; set; }
        }

        private static CachedImage GetCachedImageFromByteArrayAndSerialize(byte[] data, CachedImageArguments arguments)
        {
            var slot = new ResourceSlot()
            {
                Validity = arguments.Validity,
                CreationDate = DateTime.Now,
                Data = data
            };

            SerializeResourceSlot(arguments.Uri, slot);

            return new CachedImage(arguments, slot.Data, slot.CreationDate);
        }

        private static CachedImage GetImageFromCacheAndSerialize(CachedImageArguments arguments)
        {
            CachedImage image = null;

            if (IsCached(arguments))
            {
                var slot = DeserializeResourceSlot(arguments.Uri);

                if (IsValidSlot(slot))
                {
                    image = new CachedImage(arguments, slot.Data, slot.CreationDate);

                    // log changed validity:
                    if (arguments.Validity != slot.Validity)
                    {
                        slot.Validity = arguments.Validity;
                        SerializeResourceSlot(arguments.Uri, slot);
                    }
                }
            }

            return image;
        }

        private static string GetCachedFileName(CachedImageArguments arguments)
        {
            return GetCachedFileName(arguments.Uri);
        }

        private static string GetCachedFileName(Uri resourceUri)
        {
            var pathName = resourceUri.AbsoluteUri.SHA256();

            return Path.Combine(CacheDirectoryName, pathName);
        }

        private static ResourceSlot DeserializeResourceSlot(Uri resourceUri)
        {
            return JsonConvert.DeserializeObject<ResourceSlot>(SaveAndLoadFile.LoadText(GetCachedFileName(resourceUri), DirectoryType));
        }

        private static void SerializeResourceSlot(Uri resourceUri, ResourceSlot slot)
        {
            SaveAndLoadFile.SaveText(GetCachedFileName(resourceUri), JsonConvert.SerializeObject(slot), DirectoryType);
        }

        private static bool IsValidSlot(ResourceSlot slot)
        {
            return slot != null && (slot.Validity == Timeout.InfiniteTimeSpan || DateTime.Now < slot.CreationDate.Add(slot.Validity));
        }

        private static void HandleException(CachedImageArguments arguments, Exception ex, ref CachedImage result)
        {
            if (arguments.FailureBehavior == CacheFailureBehavior.ThrowsException)
            {
                throw ex;
            }
            if (arguments.FailureBehavior == CacheFailureBehavior.ReturnsNull)
            {
                result = null;
            }
        }

        #endregion
    }
}
