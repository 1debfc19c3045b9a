using System;
using System.IO;
using Xunit;

// The tests share one process: its data folder, the app's singletons and its settings.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SweetApp.Tests
{
    /// <summary>As the stand-in device does: one data folder, $HOME, holding the Personal folder (on Linux $HOME/Documents).</summary>
    static class TestDataFolder
    {
        static readonly string _path = Create();

        public static string Ensure() => _path;

        static string Create()
        {
            var path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "sweetapp-tests-" + Environment.ProcessId);
            Environment.SetEnvironmentVariable("SWEETAPP_DATA_DIR", path);
            Environment.SetEnvironmentVariable("HOME", path);
            Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", null);
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.DoNotVerify));
            return path;
        }
    }
}
