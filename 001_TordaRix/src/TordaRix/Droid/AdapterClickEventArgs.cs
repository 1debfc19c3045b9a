namespace TordaRix.Droid
{
    /// <summary>
    /// Define the event arguments for overriden events or custom made.
    /// It contains the clicked item position.
    /// </summary>
    public class AdapterClickEventArgs : System.EventArgs
    {
        public AdapterClickEventArgs(int position)
        {
            Position = position;
        }

        /// <summary>
        /// Gets or sets the position.
        /// Contains the postion in the RecyclerView adapter
        /// </summary>
        /// <value>The position.</value>
        public int Position { get; set; }
    }
}
