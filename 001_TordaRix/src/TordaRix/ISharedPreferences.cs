namespace TordaRix
{
    /// <summary>
    /// Key/value store of the platform's shared app data.
    /// </summary>
    public interface ISharedPreferences
    {
        bool GetBoolean(string key, string groupIdentifier = null);

        string GetString(string key, string groupIdentifier = null);

        void PutBoolean(bool value, string key, string groupIdentifier = null);

        void PutString(string value, string key, string groupIdentifier = null);
    }
}
