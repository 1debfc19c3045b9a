namespace TordaRix
{
    /// <summary>
    /// Gives the platform's localized text of a key, optionally formatted with arguments.
    /// </summary>
    public interface ILocalizableString
    {
        string LocalizedString(string key);

        string LocalizedString(string key, params string[] args);
    }
}
