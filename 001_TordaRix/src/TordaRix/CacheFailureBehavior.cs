namespace TordaRix
{
    /// <summary>
    /// What <see cref="ResourceDownloader"/> gives back when a resource cannot be downloaded.
    /// </summary>
    public enum CacheFailureBehavior
    {
        /// <summary>
        /// Returns the data last cached for the resource.
        /// </summary>
        ReturnsLastData,

        /// <summary>
        /// Returns null.
        /// </summary>
        ReturnsNull,

        /// <summary>
        /// Rethrows the exception.
        /// </summary>
        ThrowsException
    }
}
