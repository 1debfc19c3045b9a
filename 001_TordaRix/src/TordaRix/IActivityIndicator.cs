namespace TordaRix
{
    /// <summary>
    /// Shows or hides the platform's network activity indicator.
    /// </summary>
    public interface IActivityIndicator
    {
        void SetNetworkActivityIndicatorVisible(bool visible);
    }
}
