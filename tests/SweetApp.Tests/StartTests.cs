/*
 * Drives the app's first screens on the device and checks each outcome against the screen text,
 * the current user and the server's Store. It covers the version check and intro, login and
 * registration form checks, the password reset request and the terms page. It also covers the
 * first loop saving names and a photo, and the main tab bar whose dots a push message refreshes.
 * Each test first brings the app to a known state, either a log out with the intro flag cleared or
 * a fresh user from TestServer, because the process, its settings and the server are shared across
 * tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Preferences;
using Xunit;
using static SweetApp.Tests.TestServer;

namespace SweetApp.Tests
{
    // Issue 6: first start, intro, log in, register, forgotten password, terms, first loop and the main tab bar (its dots
    // refreshed by a push message), through the device.
    public class StartTests
    {
        /// <summary>Logged out, the intro not yet shown. Starts the app and gives the screen.</summary>
        static async Task<string> StartFreshAsync()
        {
            // Logging out first keeps a remembered session from sending the app past the intro and
            // login screens.
            await Manager.LogoutAsync();
            // Clearing the intro-shown flag makes the next start show the intro again, as on a
            // first install.
            PreferenceManager.GetDefaultSharedPreferences(Application.Context).Edit().Remove(Constants.IntroShownPrefKey).Apply();
            // Device.Start is used rather than TestDevice.Start because TestDevice.Start would tap
            // through the intro this test wants to see.
            return TestDevice.Device.Start();
        }

        [Fact]
        public async Task FirstStartChecksTheVersionShowsTheIntroOnceThenTheConnectionScreen()
        {
            var version = Store.Seed["api_version"].AsObject();
            try
            {
                // With the seed at current 4 and minimum 3 the app's version check reports it
                // unsupported, and the dialog's positive button leaves no activity open.
                version["current"] = 4; version["minimum"] = 3;
                Assert.Contains("no longer supported", await StartFreshAsync());
                Assert.StartsWith("(no activity", TestDevice.Run("button positive"));

                // At current 3 and minimum 2 the app gets only the update notice, and confirming
                // it continues into the intro at page 0 of 3.
                version["current"] = 3; version["minimum"] = 2;
                Assert.Contains("new version", TestDevice.Device.Start());
                Assert.Contains("page 0/3", TestDevice.Run("button positive"));
            }
            finally
            {
                // Restored in finally, so a failed assertion still leaves current 2 and minimum 1
                // for the starts that follow and for the other tests.
                version["current"] = 2; version["minimum"] = 1;
            }

            var screen = await StartFreshAsync();
            // At current 2 and minimum 1 no version dialog may appear before the intro.
            Assert.DoesNotContain("-- dialog", screen);
            Assert.Contains("page 1/3", TestDevice.Run("tap nextButton"));
            // The second tap reaches the last intro page, where the same button reads "Start"; the
            // third tap leaves the intro.
            Assert.Contains("nextButton \"Start\"", TestDevice.Run("tap nextButton"));
            Assert.StartsWith("== ConnectionActivity", TestDevice.Run("tap nextButton"));

            // The intro flag is now set, so a new start goes straight to the connection screen.
            Assert.StartsWith("== ConnectionActivity", TestDevice.Device.Start());
        }

        [Fact]
        public async Task LoginChecksItsFieldsThenOpensMainAndALaterStartStaysThere()
        {
            var user = await NewUserAsync();
            OnServer(user).Flags["first_loop_validated"] = true;
            await TestDevice.LoginScreenAsync();

            // Each submit adds one field, so the checks run in order: an empty e-mail, then a
            // missing password, then a wrong password.
            Assert.Contains("toast \"Please enter your e-mail.\"", TestDevice.Run("tap loginButton"));
            Assert.Contains("toast \"Please enter your password.\"", TestDevice.Run("type email " + user.Email, "tap loginButton"));
            var screen = TestDevice.Run("type password wrong", "tap loginButton");
            Assert.Contains("hud_textview \"Could not log in. Please check your e-mail and password.\"", screen);
            // A failed login must leave no current user.
            Assert.Null(Manager.CurrentUser);

            // "back" closes the error message before the correct password is typed; "enter
            // password" submits from the keyboard instead of the button.
            screen = TestDevice.Run("back", "type password " + Password, "enter password");
            Assert.StartsWith("== MainActivity", screen);
            Assert.Equal(user.User.ID, Manager.CurrentUser.User.ID);
            // The session is kept, so starting again opens the main screen directly.
            Assert.StartsWith("== MainActivity", TestDevice.Device.Start());
        }

        [Fact]
        public async Task RegisterChecksTheFormThenStartsTheFirstLoop()
        {
            var email = $"{Guid.NewGuid():N}@test.example";
            await TestDevice.LoginScreenAsync();
            TestDevice.Run("tap registerButton");

            Assert.Contains("toast \"Please enter your e-mail.\"", TestDevice.Run("tap loginButton"));
            // "pw1" and "pw2" differ, which triggers the confirmation check before the terms
            // check.
            var screen = TestDevice.Run("type email " + email, "type password pw1", "type passwordConf pw2", "tap loginButton");
            Assert.Contains("toast \"Please enter a password and the same confirmation.\"", screen);
            Assert.Contains("toast \"Please accept the terms of use.\"", TestDevice.Run("type passwordConf pw1", "tap loginButton"));
            // None of the refused submits may reach the server.
            Assert.DoesNotContain(Store.Users, u => u.Email == email);

            // tosButton accepts the terms; the same loginButton then submits the registration
            // form.
            screen = TestDevice.Run("tap tosButton", "tap loginButton");

            Assert.StartsWith("== FirstLoopActivity", screen);
            // The server user must carry the e-mail and the password typed, "pw1", and be the one
            // now logged in.
            Assert.Equal(Store.Users.Single(u => u.Email == email && u.Password == "pw1").Id, Manager.CurrentUser.User.ID);
        }

        [Fact]
        public async Task ForgottenPasswordIsRecordedByTheServer()
        {
            var email = $"{Guid.NewGuid():N}@test.example";
            await TestDevice.LoginScreenAsync();
            TestDevice.Run("tap lostPwButton");

            var screen = TestDevice.Run("type email " + email, "tap resetButton");

            Assert.Contains("lostPwButton", screen);
            Assert.Contains(email, Store.PasswordResets);
        }

        [Fact]
        public async Task TermsLinkOpensTheLegalPage()
        {
            await TestDevice.LoginScreenAsync();

            var screen = TestDevice.Run("tap registerButton", "tap tosText");

            Assert.StartsWith("== LegalActivity", screen);
            Assert.Contains("legal_web_view \"Terms of use\" file:///android_asset/tos.html", screen);
        }

        [Fact]
        public async Task FirstLoopSavesTheNamesAndPhotoThenOpensMain()
        {
            var user = await NewUserAsync("", "");
            // Nulling the names on the server makes the first loop's name page start empty.
            OnServer(user).FirstName = OnServer(user).LastName = null; // as a sign-up that gave no names
            var photo = TestDataFolder.Png("first-loop.png");
            // first_loop_validated is not set for this user, so starting the app opens the first
            // loop.
            Assert.StartsWith("== FirstLoopActivity", TestDevice.Device.Start());

            TestDevice.Run("tap nextButton");
            // Paging the view pager back to 0 must keep the user inside the first loop.
            Assert.StartsWith("== FirstLoopActivity", TestDevice.Run("page viewPager 0"));
            TestDevice.Run("tap nextButton", "tap nextButton");
            // The names page refuses to go on while either name is empty.
            Assert.Contains("toast \"Please enter your first and last name.\"", TestDevice.Run("tap nextButton"));
            TestDevice.Run("type firstNameEditText Zoe", "type lastNameEditText Quill", "tap nextButton", "tap imageView");
            // Picking the PNG returns to the first loop, where the next taps finish it.
            Assert.StartsWith("== FirstLoopActivity", TestDevice.Run("pick " + photo));
            var screen = TestDevice.Run("tap nextButton", "tap nextButton");

            Assert.StartsWith("== MainActivity", screen);
            var saved = OnServer(user);
            // All three must have been saved on the server by the time the main screen shows.
            Assert.Equal(("Zoe", "Quill", true), (saved.FirstName, saved.LastName, saved.Flags["first_loop_validated"]));
            // The uploaded photo is found through the path the server stored for the user and must
            // match the picked file byte for byte.
            Assert.Equal(File.ReadAllBytes(photo), Store.Files[saved.Photo].Data);
        }

        [Fact]
        public async Task MainTabsSwitchAndTheDotsFollowNotificationsAndRequests()
        {
            var user = await MainUserAsync("Ann");
            // The welcome notification is marked read and saved, so the first main screen shows no
            // dots.
            Manager.ReadAllNotifications(); // the welcome one, saved as the read-all button does
            await Manager.SaveNotificationsAsync();
            var screen = TestDevice.Start();
            Assert.StartsWith("== MainActivity", screen);
            Assert.DoesNotContain("main_tab_timeline_button_dot", screen);
            Assert.DoesNotContain("main_tab_friends_button_dot", screen);

            // Store is locked because the server's threads read the same lists while these records
            // are added.
            lock (Store)
            {
                var other = Store.AddUser($"{Guid.NewGuid():N}@test.example", Password, "Bo", "Lee");
                // A connection without Accepted is a pending friend request to the user, which is
                // what the friends tab dot follows.
                Store.Connections.Add(new SweetServer.Connection { Id = Store.NextId(), From = other.Id, To = user.User.ID, Date = DateTimeOffset.UtcNow });
                Store.Notify(user.User.ID, 8, other.Id, null, "true");
            }
            // The push message makes the app refresh, so both dots appear without restarting it.
            screen = TestDevice.Run("push type=6");
            Assert.Contains("main_tab_timeline_button_dot", screen);
            Assert.Contains("main_tab_friends_button_dot", screen);

            // Timeline comes last, which checks that selecting it again after the other tabs works
            // too.
            foreach (var tab in new[] { "friends", "profile", "settings", "timeline" })
                Assert.Contains($"main_tab_{tab}_button [selected]", TestDevice.Run($"tap main_tab_{tab}_button"));
        }
    }
}
