/*
 * Checks the TordaRix Android helpers with the test server running. Shared values are written and
 * then read back after Toolbox is given a new Application. A file is saved, found, read and
 * removed. An ImageView is given two loads in a row. The static constructor touches
 * TestServer.Store first, so every test here runs after the app has started.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Widget;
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
            // Reading Store only forces TestServer's static setup to run; the string itself is
            // thrown away.
            TestServer.Store.ToString(); // the app started, as the program does
        }

        [Fact]
        public void SharedValuesReadBackThroughANewContext()
        {
            // A new Guid on each run keeps these keys apart from values left behind by earlier
            // runs or by other tests.
            var key = Guid.NewGuid().ToString("N");
            BaseToolbox.PutSharedBoolean(true, key + ".flag");
            BaseToolbox.PutSharedString("sweet", key + ".text");

            // The reads come after Init with a new Application, so the values must come back
            // through that new context rather than the one that wrote them.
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

        [Fact]
        public async Task AnImageViewShowsItsLastImageWhenAnEarlierLoadEndsFirst()
        {
            // A recycled list cell: its first image fails at once, its second is still downloading.
            var view = new ImageView(new Application());
            var url = TestServer.Server.Url + "media/static/lili.gif?" + Guid.NewGuid().ToString("N");
            var loads = new TaskCompletionSource<Task<bool>[]>();
            // Both loads start on the main looper, in order, inside one posted action. The first
            // has an unusable address. The second has a unique query string, so no earlier result
            // can answer it.
            new Handler(Looper.MainLooper).Post(() => loads.SetResult(new[] { view.SetImageUrlAsync("no address"), view.SetImageUrlAsync(url) }));

            // The task array is awaited first, then its tasks. The results must be false then
            // true, in call order, although the first load ends first.
            Assert.Equal(new[] { false, true }, await Task.WhenAll(await loads.Task));
        }
    }
}
