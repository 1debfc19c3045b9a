using System;

namespace TordaRix
{
    /// <summary>
    /// A cached image.
    /// </summary>
    public sealed class CachedImage
    {
        /// <summary>
        /// Gets the arguments used to download the image.
        /// </summary>
        public CachedImageArguments Arguments { get; private set; }

        /// <summary>
        /// Gets the binary data of the image.
        /// </summary>
        public byte[] Data { get; private set; }

        /// <summary>
        /// Gets date and time at which the image has been created.
        /// </summary>
        public DateTime CreatedOn { get; private set; }

        /// <summary>
        /// Gets date and time at which the image will expire.
        /// Can be <see cref="DateTime.MaxValue"/> if expiration is disabled in the argunments.
        /// </summary>
        public DateTime ExpiresOn
        {
            get
            {
                if (Arguments.Validity != System.Threading.Timeout.InfiniteTimeSpan)
                {
                    return CreatedOn.Add(Arguments.Validity);
                }
                else return DateTime.MaxValue;
            }
        }

        /// <summary>
        /// Returns a value indicating whether the cached image has expired.
        /// </summary>
        public bool IsExpired
        {
            get { return DateTime.Now >= ExpiresOn; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CachedImage" /> class.
        /// </summary>
        /// <param name="arguments">Arguments used to download the image.</param>
        /// <param name="data">Binary data of the image.</param>
        /// <param name="creationDate">The date at which the image has been created.</param>
        public CachedImage(CachedImageArguments arguments, byte[] data, DateTime creationDate)
        {
            Arguments = arguments;
            Data = data;
            CreatedOn = creationDate;
        }
    }
}
