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
    /// <summary>The run's data folder, set up by the stand-in device.</summary>
    static class TestDataFolder
    {
        static readonly string _path = SweetDevice.Device.SetUpDataFolder(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "sweetapp-tests-" + Environment.ProcessId));

        public static string Ensure() => _path;

        /// <summary>A 1x1 PNG file of this name in the data folder.</summary>
        public static string Png(string name)
        {
            var path = System.IO.Path.Combine(_path, name);
            File.WriteAllBytes(path, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR4nGP4z8DwHwAFAAH/iZk9HQAAAABJRU5ErkJggg=="));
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

        /// <summary>Registers a user with these names and leaves them logged in (the last test's screens closed first).</summary>
        public static async Task<UserProfilePrivate> NewUserAsync(string firstName = "Ann", string lastName = null)
        {
            TestDevice.Close();
            var email = $"{Guid.NewGuid():N}@test.example";
            await Manager.RegisterAsync(email, Password, new Dictionary<string, object> { { "email", email }, { "password", Password },
                { "first_name", firstName }, { "last_name", lastName ?? Guid.NewGuid().ToString("N").Substring(0, 8) } });
            return Manager.CurrentUser;
        }

        /// <summary>A fresh user past the first loop, friend of these users, logged in (after a log out, which clears the last user's
        /// data) with the data the login screen loads.</summary>
        public static async Task<UserProfilePrivate> MainUserAsync(string firstName, params UserProfilePublic[] friends)
        {
            await Manager.LogoutAsync();
            var user = await NewUserAsync(firstName);
            OnServer(user).Flags["first_loop_validated"] = true;
            MakeFriends(user, friends);
            await Manager.RefreshFirstUserDataAsync();
            return user;
        }

        public static SweetServer.User OnServer(UserProfilePublic user) => Store.U(user.User.ID);

        public static Task LoginAsync(UserProfilePublic user) =>
            Manager.LoginAndGetCurrentUserAsync(OnServer(user).Email, Password);

        /// <summary>Accepted connections between a and each of others, straight in the server's data.</summary>
        public static void MakeFriends(UserProfilePublic a, params UserProfilePublic[] others)
        {
            lock (Store)
            {
                foreach (var b in others)
                    Store.Connections.Add(new Connection { Id = Store.NextId(), From = a.User.ID, To = b.User.ID, Date = DateTimeOffset.UtcNow, Accepted = true });
            }
        }

        /// <summary>A friend request, straight in the server's data.</summary>
        public static void Request(UserProfilePublic from, UserProfilePublic to)
        {
            lock (Store)
                Store.Connections.Add(new Connection { Id = Store.NextId(), From = from.User.ID, To = to.User.ID, Date = DateTimeOffset.UtcNow });
        }

        /// <summary>A sweet in the server's data (type: 1 GIF, 2 photo, 3 link, 4 emoji, 5 quote, 6 text; visibility: 1 public, 2 friends,
        /// 3 its receiver).</summary>
        public static SweetItem Post(UserProfilePublic from, int type, string content, int visibility = 2, UserProfilePublic to = null)
        {
            lock (Store)
            {
                var sweet = new SweetItem { Id = Store.NextId(), Sender = from.User.ID, Type = type, Content = content, Visibility = visibility,
                    Date = DateTimeOffset.UtcNow };
                if (to != null)
                    sweet.Receivers.Add(to.User.ID);
                Store.Sweets.Add(sweet);
                return sweet;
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

        /// <summary>Starts the app as a new process does (the timeline not loaded yet), past the intro if shown.</summary>
        public static string Start()
        {
            TestServer.Manager.IsFirstLoaded = false;
            var screen = Device.Start();
            while (screen.StartsWith("== WelcomeActivity"))
                screen = Device.Run("tap nextButton");
            return screen;
        }

        /// <summary>Closes the app's screens and lets their work end, so that none refreshes with no account, from the UI thread,
        /// while a test logs a user in from its own.</summary>
        public static void Close()
        {
            if (Android.App.ActivityThread.Activities.Count == 0)
                return;
            new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() =>
            {
                foreach (var activity in Android.App.ActivityThread.Activities.ToList())
                    activity.Finish();
            });
            Device.Run("screen");
        }

        /// <summary>Logged out, the app on its login screen.</summary>
        public static async Task<string> LoginScreenAsync()
        {
            await TestServer.Manager.LogoutAsync();
            return Start();
        }

        /// <summary>The text of row n of the screen's list.</summary>
        public static string Row(string screen, int n)
        {
            var start = screen.IndexOf($"#{n}\n");
            var end = screen.IndexOf($"#{n + 1}\n", start + 1);
            return screen.Substring(start, (end < 0 ? screen.Length : end) - start);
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
