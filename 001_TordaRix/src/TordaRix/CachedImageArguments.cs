using System;

namespace TordaRix
{
    /// <summary>
    /// Arguments used when caching an image.
    /// </summary>
    public sealed class CachedImageArguments
    {
        /// <summary>
        /// Default <see cref="Validity"/> property value (1 hour).
        /// </summary>
        public static readonly TimeSpan DefaultValidity = TimeSpan.FromHours(1);

        public static readonly CacheFailureBehavior DefaultFailureBehavior = CacheFailureBehavior.ReturnsLastData;

        /// <summary>
        /// Gets the URI of the image to cache.
        /// </summary>
        public Uri Uri { get; private set; }

        /// <summary>
        /// Validity of the cached data. If <see cref="Timeout.InfiniteTimeSpan" /> is specified, the data will be considered valid forever.
        /// Note that this property sets a metadata, and the data won't get removed by itself even if the validity is expired.
        /// Use <see cref="ResourceDownloader.CleanupCache()"/> to remove expired data.
        /// The default value is 1 hour.
        /// </summary>
        public TimeSpan Validity { get; set; }

        /// <summary>
        /// Defines whether exceptions are handled.
        /// </summary>
        public CacheFailureBehavior FailureBehavior { get; set; }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CachedImageArguments"/> class using the default validity (1 hour).
        /// </summary>
        /// <param name="uri">URI of the image to cache.</param>
        public CachedImageArguments(string uri)
            : this(new Uri(uri), DefaultValidity, DefaultFailureBehavior)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="CachedImageArguments"/> class using the default validity (1 hour).
        /// </summary>
        /// <param name="uri">URI of the image to cache.</param>
        public CachedImageArguments(Uri uri)
            : this(uri, DefaultValidity, DefaultFailureBehavior)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="CachedImageArguments"/> class.
        /// </summary>
        /// <param name="uri">URI of the image to cache.</param>
        /// <param name="validity">Validity of the cached data. If <see cref="Timeout.InfiniteTimeSpan" /> is specified, the data will be considered valid forever.</param>
        public CachedImageArguments(string uri, TimeSpan validity, CacheFailureBehavior failureBehavior)
            : this(new Uri(uri), validity, failureBehavior)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="CachedImageArguments"/> class.
        /// </summary>
        /// <param name="uri">URI of the image to cache.</param>
        /// <param name="validity">Validity of the cached data. If <see cref="Timeout.InfiniteTimeSpan" /> is specified, the data will be considered valid forever.</param>
        public CachedImageArguments(Uri uri, TimeSpan validity, CacheFailureBehavior failureBehavior)
        {
            this.Uri = uri;
            this.Validity = validity;
            this.FailureBehavior = failureBehavior;
        }

        #endregion
    }
}
