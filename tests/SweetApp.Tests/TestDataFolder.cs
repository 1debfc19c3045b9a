using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using SweetApp.Api;
using SweetApp.Model.Users;
using SweetServer;
using TordaRix.Droid;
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

    /// <summary>One SweetServer for the whole run, on a free 127.0.0.1 port, set as the app's backend and GIF web API before
    /// Config is first read; the app started as the program does. Helpers to join as a fresh user.</summary>
    static class TestServer
    {
        public const string Password = "sweet-pw";
        public static readonly Server Server;
        public static Store Store => Server.Store;
        public static CurrentUserManager Manager => CurrentUserManager.Instance;

        // A static constructor, so that calling any helper first starts the server.
        static TestServer()
        {
            TestDataFolder.Ensure();
            Server = Server.Start("http://127.0.0.1:0");
            Environment.SetEnvironmentVariable("SWEETAPP_BASE_URL", Server.Url);
            Environment.SetEnvironmentVariable("GIPHY_BASE_URL", Server.Url);
            var context = new Android.App.Application();
            Toolbox.Init(context);
            App.Init();
            Xamarin.Forms.Forms.Init(context, null);
        }

        /// <summary>Registers a user with these names and leaves them logged in.</summary>
        public static async Task<UserProfilePrivate> NewUserAsync(string firstName = "Ann", string lastName = null)
        {
            var email = $"{Guid.NewGuid():N}@test.example";
            await Manager.RegisterAsync(email, Password, new Dictionary<string, object> { { "email", email }, { "password", Password },
                { "first_name", firstName }, { "last_name", lastName ?? Guid.NewGuid().ToString("N").Substring(0, 8) } });
            return Manager.CurrentUser;
        }

        public static Task LoginAsync(UserProfilePublic user) =>
            Manager.LoginAndGetCurrentUserAsync(Store.Users.First(u => u.Id == user.User.ID).Email, Password);

        public static Task<ApiClient> ClientAsync() => Manager.NewAuthenticatedClientAsync();

        /// <summary>Accepted connections between a and each of others, straight in the server's data.</summary>
        public static void MakeFriends(UserProfilePublic a, params UserProfilePublic[] others)
        {
            lock (Store)
            {
                foreach (var b in others)
                    Store.Connections.Add(new Connection { Id = Store.NextId(), From = a.User.ID, To = b.User.ID, Date = DateTimeOffset.UtcNow, Accepted = true });
            }
        }
    }

    /// <summary>The stand-in device, one for the whole run, running the app against TestServer.</summary>
    static class TestDevice
    {
        public static readonly SweetDevice.Device Device;

        static TestDevice()
        {
            TestServer.Store.ToString();
            Device = new SweetDevice.Device(TestDataFolder.Ensure());
        }

        /// <summary>Runs the commands one after the other and gives the screen after the last.</summary>
        public static string Run(params string[] commands)
        {
            var screen = Device.Screen();
            foreach (var command in commands)
                screen = Device.Run(command);
            return screen;
        }
    }
}
