using System;
using System.IO;
using Xamarin.Forms;

namespace TordaRix
{
    /// <summary>
    /// Save and load data from files.
    /// </summary>
    public static class SaveAndLoadFile
    {
        #region Properties

        /// <summary>
        /// Gets or sets the group container identifier used by default.
        /// </summary>
        public static string GroupIdentifier { get; set; }

        #endregion

        #region Public Methods

        public enum ApplicationDirectory
        {
            Documents,
            Personal,
            Temp
        }

        /// <summary>
        /// Saves the text.
        /// </summary>
        /// <param name="fileName">File name.</param>
        /// <param name="text">Text.</param>
        public static void SaveText(string fileName, string text)
        {
            if (GroupIdentifier.IsNotWhitespace())
            {
                SaveText(fileName, text, GroupIdentifier);
            }
            else
            {
                // default to Documents:
                SaveText(fileName, text, ApplicationDirectory.Documents);
            }
        }

        /// <summary>
        /// Saves to text in the application group.
        /// See http://www.appcoda.com/app-groups-ios-8-today-extension-tutorial/ for how app groups work.
        /// </summary>
        /// <param name="filename">Filename.</param>
        /// <param name="text">Text.</param>
        /// <param name="groupIdentifier">Group identifier.</param>
        public static void SaveText(string filename, string text, string groupIdentifier)
        {
            var fullFilename = GetFullPath(filename, groupIdentifier);
            File.WriteAllText(fullFilename, text);
        }

        /// <summary>
        /// Saves to text in a specified directory.
        /// </summary>
        /// <param name="filename">Filename.</param>
        /// <param name="text">Text.</param>
        /// <param name="directory">Directory.</param>
        public static void SaveText(string filename, string text, ApplicationDirectory directory)
        {
            var fullFilename = GetFullPath(filename, directory);
            File.WriteAllText(fullFilename, text);
        }

        /// <summary>
        /// Loads the text.
        /// </summary>
        /// <returns>The text.</returns>
        /// <param name="fileName">File name.</param>
        public static string LoadText(string fileName)
        {
            if (GroupIdentifier.IsNotWhitespace())
            {
                return LoadText(fileName, GroupIdentifier);
            }
            else
            {
                // default to Documents:
                return LoadText(fileName, ApplicationDirectory.Documents);
            }
        }

        /// <summary>
        /// Loads the text from application group.
        /// See http://www.appcoda.com/app-groups-ios-8-today-extension-tutorial/ for how app groups work.
        /// </summary>
        /// <param name="filename">Filename.</param>
        /// <param name="groupIdentifier">Group identifier.</param>
        /// <returns>The text.</returns>
        public static string LoadText(string filename, string groupIdentifier)
        {
            var fullFilename = GetFullPath(filename, groupIdentifier);
            return File.ReadAllText(fullFilename);
        }

        /// <summary>
        /// Loads the text in a specified directory.
        /// </summary>
        /// <param name="filename">Filename.</param>
        /// <param name="directory">Directory.</param>
        public static string LoadText(string filename, ApplicationDirectory directory)
        {
            var fullFilename = GetFullPath(filename, directory);
            return File.ReadAllText(fullFilename);
        }

        /// <summary>
        /// Deletes the file in a default directory.
        /// </summary>
        /// <param name="fileName">File name.</param>
        public static void RemoveFile(string fileName)
        {
            if (GroupIdentifier.IsNotWhitespace())
            {
                RemoveFile(fileName, GroupIdentifier);
            }
            else
            {
                // default to Documents:
                RemoveFile(fileName, ApplicationDirectory.Documents);
            }
        }

        /// <summary>
        /// Deletes the file in the application group.
        /// See http://www.appcoda.com/app-groups-ios-8-today-extension-tutorial/ for how app groups work.
        /// </summary>
        /// <param name="filename">Filename.</param>
        /// <param name="groupIdentifier">Group identifier.</param>
        public static void RemoveFile(string filename, string groupIdentifier)
        {
            var fullFilename = GetFullPath(filename, groupIdentifier);
            File.Delete(fullFilename);
        }

        /// <summary>
        /// Deletes the file in a specified directory.
        /// </summary>
        /// <param name="filename">Filename.</param>
        /// <param name="directory">Directory.</param>
        public static void RemoveFile(string filename, ApplicationDirectory directory)
        {
            var fullFilename = GetFullPath(filename, directory);
            File.Delete(fullFilename);
        }

        /// <summary>
        /// Determines whether the file exists in the default directory.
        /// </summary>
        /// <returns><c>true</c> if file is exists specified directory; otherwise, <c>false</c>.</returns>
        /// <param name="fileName">File name.</param>
        public static bool FileExists(string fileName)
        {
            if (GroupIdentifier.IsNotWhitespace())
            {
                return FileExists(fileName, GroupIdentifier);
            }
            else
            {
                // default to Documents:
                return FileExists(fileName, ApplicationDirectory.Documents);
            }
        }

        /// <summary>
        /// Determines whether the file exists in the application group.
        /// See http://www.appcoda.com/app-groups-ios-8-today-extension-tutorial/ for how app groups work.
        /// </summary>
        /// <param name="filename">Filename.</param>
        /// <param name="groupIdentifier">Group identifier.</param>
        public static bool FileExists(string filename, string groupIdentifier)
        {
            var fullFilename = GetFullPath(filename, groupIdentifier);
            return File.Exists(fullFilename);
        }

        /// <summary>
        /// Determines whether the file exists in a specified directory.
        /// </summary>
        /// <param name="filename">Filename.</param>
        /// <param name="directory">Directory.</param>
        public static bool FileExists(string filename, ApplicationDirectory directory)
        {
            var fullFilename = GetFullPath(filename, directory);
            return File.Exists(fullFilename);
        }

        /// <summary>
        /// Gets the directory path.
        /// </summary>
        /// <returns>The directory path.</returns>
        /// <param name="directory">Directory.</param>
        public static string GetFolderPath(ApplicationDirectory directory)
        {
            string folderPath = null;

            switch (directory)
            {
                case ApplicationDirectory.Documents:
                    // Documents folder
                    folderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                    break;
                case ApplicationDirectory.Personal:
                    // Personal folder
                    folderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                    break;
                case ApplicationDirectory.Temp:
                    folderPath = DependencyService.Get<ISystemFolder>().GetTempFolderPath();
                    break;
            }

            return folderPath;
        }

        /// <summary>
        /// Gets the group folder path.
        /// </summary>
        /// <returns>The group folder path.</returns>
        /// <param name="groupIdentifier">Group identifier.</param>
        public static string GetGroupFolderPath(string groupIdentifier)
        {
            return DependencyService.Get<ISystemFolder>().GetGroupFolderPath(groupIdentifier);
        }

        #endregion

        #region Private Methods

        private static string GetFullPath(string fileName, string groupIdentifier)
        {
            var folderPath = GetGroupFolderPath(groupIdentifier);

            return folderPath.AppendPath(fileName);
        }

        private static string GetFullPath(string fileName, ApplicationDirectory directory)
        {
            var folderPath = GetFolderPath(directory);

            return folderPath.AppendPath(fileName);
        }

        private static string AppendPath(this string folderPath, string fileName)
        {
            var path = Path.Combine(folderPath, fileName);

            // create the containing directory if it doesn't exist
            var directoryName = Path.GetDirectoryName(path);

            if (!Directory.Exists(directoryName))
            {
                Directory.CreateDirectory(directoryName);
            }

            return path;
        }

        #endregion
    }
}
