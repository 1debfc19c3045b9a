using System;

namespace TordaRix
{
    /// <summary>
    /// A basic class used to include data in an object for a generic <see cref="EventHandler"/>.
    /// </summary>
    public class GenericEventArgs<T>
    {
        public T Item { get; private set; }

        public GenericEventArgs(T item)
        {
            this.Item = item;
        }
    }
}
