namespace TordaRix.Droid.Navigation
{
    /// <summary>
    /// A fragment that handles the back button itself (see <see cref="BackFragmentActivity"/>).
    /// </summary>
    public interface IOnBackFragment
    {
        /// <summary>
        /// Called when the back button is pressed while this fragment is the current one.
        /// </summary>
        /// <returns>True if the fragment consumed the back press, false to let the activity handle it.</returns>
        bool OnBackPressed();
    }
}
