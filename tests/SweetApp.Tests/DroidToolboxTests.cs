using System;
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
        static DroidToolboxTests()
        {
            TestServer.Store.ToString(); // the app started, as the program does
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
        }

        [Fact]
        public void SaveFindReadAndRemoveAFile()
        {
            var name = Guid.NewGuid().ToString("N") + ".txt";

            SaveText(name, "a sweet");

            Assert.True(FileExists(name));
            Assert.Equal("a sweet", LoadText(name));
            RemoveFile(name);
            Assert.False(FileExists(name));
        }
    }
}
