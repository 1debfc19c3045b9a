using System;
using System.IO;
using Android.App;
using TordaRix;
using TordaRix.Droid;
using Xunit;
using static TordaRix.SaveAndLoadFile;

namespace SweetApp.Tests
{
    /// <summary>TordaRix's shared data and files on the Android stand-in, reached through DependencyService.</summary>
    public class DroidToolboxTests
    {
        static readonly string DataDir;

        static DroidToolboxTests()
        {
            TestServer.Store.ToString(); // the app started, as the program does
            DataDir = new Application().DataDir.AbsolutePath;
        }

        [Fact]
        public void SharedValuesReadBackThroughANewContext()
        {
            var key = Guid.NewGuid().ToString("N");
            BaseToolbox.PutSharedBoolean(true, key + ".flag");
            BaseToolbox.PutSharedString("sweet", key + ".text");

            Toolbox.Init(new Application());

            Assert.True(BaseToolbox.GetSharedBoolean(key + ".flag"));
            Assert.Equal("sweet", BaseToolbox.GetSharedString(key + ".text"));
            Assert.False(BaseToolbox.GetSharedBoolean(key + ".unset"));
            Assert.Null(BaseToolbox.GetSharedString(key + ".unset"));
        }

        [Theory]
        [InlineData(ApplicationDirectory.Documents)]
        [InlineData(ApplicationDirectory.Temp)]
        public void SaveFindReadAndRemoveAFile(ApplicationDirectory directory)
        {
            var name = Guid.NewGuid().ToString("N") + ".txt";

            SaveText(name, "a sweet", directory);

            Assert.StartsWith(DataDir, GetFolderPath(directory));
            Assert.True(FileExists(name, directory));
            Assert.Equal("a sweet", LoadText(name, directory));
            RemoveFile(name, directory);
            Assert.False(FileExists(name, directory));
        }
    }
}
