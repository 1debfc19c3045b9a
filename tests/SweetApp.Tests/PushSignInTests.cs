/*
 * Signs in through the Facebook and Google buttons on the device and checks the outcome both in
 * the app and in the server's Store. SignInAsync brings the app to its login screen, goes through
 * the web authenticator page with a given e-mail and returns the screen text. The tests then
 * compare three things: the server user that was created or found, the manager's current user, and
 * the server's device record holding the token the app saved. Cancelling on the provider page is
 * checked to leave nobody logged in.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Xunit;
using static SweetApp.Tests.TestServer;

namespace SweetApp.Tests
{
    // Issue 11: push token registration, Facebook and Google sign-in, through the device against the server (push messages: StartTests).
    public class PushSignInTests
    {
        /// <summary>
        /// Read again on each access from the same preferences file and key, so it gives whatever
        /// token is saved at the moment of the check.
        /// </summary>
        static string Token => Application.Context.GetSharedPreferences("com.google.android.gms.appid", FileCreationMode.Private).GetString("token", null);

        static bool Registered(string token, int user)
        {
            // Store is locked because the server answers the app's requests on other threads while
            // the test walks its device list.
            lock (Store)
            {
                // A match needs all three: an "fcm" kind, the same token and the user's id; a
                // token registered to another user does not count.
                return Store.Devices.Any(d => (string)d["kind"] == "fcm" && (string)d["registration_id"] == token && (int)d["user"] == user);
            }
        }

        /// <summary>Signs in with the provider's button on its stand-in page as this e-mail; gives the screen.</summary>
        static async Task<string> SignInAsync(string button, string email)
        {
            await TestDevice.LoginScreenAsync();
            // The provider button has to open the authenticator screen first, or the e-mail field
            // typed next would not exist.
            Assert.StartsWith("== WebAuthenticatorActivity", TestDevice.Run("tap " + button));
            return TestDevice.Run("type provider_email " + email, "tap provider_ok", "wait");
        }

        [Fact]
        public async Task FacebookSignInCreatesTheUserAndRegistersThePushToken()
        {
            var email = $"{Guid.NewGuid():N}@fb.example";

            var screen = await SignInAsync("fbLogin", email);

            Assert.StartsWith("== FirstLoopActivity", screen);
            // Single also proves the sign-in created exactly one server user for this fresh
            // e-mail.
            var user = Store.Users.Single(u => u.Email == email);
            Assert.Equal("facebook:" + email, user.Social);
            Assert.Equal(user.Id, Manager.CurrentUser.User.ID);
            Assert.True(Registered(Token, user.Id));
        }

        [Fact]
        public async Task GoogleSignInOfAKnownUserGoesToMainAndCancellingStaysOnLogin()
        {
            var user = OnServer(await NewUserAsync());
            user.Flags["first_loop_validated"] = true;

            Assert.StartsWith("== MainActivity", await SignInAsync("googleLogin", user.Email));
            Assert.Equal(user.Id, Manager.CurrentUser.User.ID);
            Assert.Equal("google-oauth2:" + user.Email, user.Social);

            await TestDevice.LoginScreenAsync();
            // Cancel is tapped on the Facebook page after a Google login, so this also checks that
            // the earlier login does not survive LoginScreenAsync's log out.
            var screen = TestDevice.Run("tap fbLogin", "tap provider_cancel", "wait");
            Assert.StartsWith("== ConnectionActivity", screen);
            Assert.Null(Manager.CurrentUser);
        }
    }
}
