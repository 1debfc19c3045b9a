namespace TordaRix
{
    /// <summary>
    /// The platform's temp folder and app-group folder.
    /// </summary>
    public interface ISystemFolder
    {
        string GetTempFolderPath();

        string GetGroupFolderPath(string groupIdentifier);
    }
}
