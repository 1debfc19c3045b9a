namespace TordaRix.Droid
{
    /// <summary>
    /// Define the event arguments for overriden events or custom made.
    /// It contains the clicked item and its position.
    /// </summary>
    public class AdapterItemClickEventArgs<T> : System.EventArgs
    {
        public AdapterItemClickEventArgs(int position, T item)
        {
            Position = position;
            Item = item;
        }

        /// <summary>
        /// Gets or sets the position.
        /// Contains the postion in the RecyclerView adapter
        /// </summary>
        /// <value>The position.</value>
        public int Position { get; set; }

        /// <summary>
        /// Gets or sets the item.
        /// Contains the item clicked in the RecyclerView adapter
        /// </summary>
        /// <value>The item.</value>
        public T Item { get; private set; }
    }
}
