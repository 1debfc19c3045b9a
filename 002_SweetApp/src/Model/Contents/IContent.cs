using System;

namespace SweetApp.Model.Contents
{
    /// <summary>
    /// Basic file to store content for payload message of sweets published asynchronously.
    /// </summary>
    public interface IContent : IEquatable<IContent>, ICloneable
    {
        /// <summary>
        /// Gets the content of the current object.
        /// </summary>
        string GetContent();
    }
}
