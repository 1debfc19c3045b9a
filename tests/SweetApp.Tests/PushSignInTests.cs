using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Xunit;
using static SweetApp.Tests.TestServer;

namespace SweetApp.Tests
{
    // Issue 11: push token registration, push messages, Facebook and Google sign-in, through the device against the server.
    public class PushSignInTests
    {
        static string Token => Application.Context.GetSharedPreferences("com.google.android.gms.appid", FileCreationMode.Private).GetString("token", null);

        static bool Registered(string token, int user)
        {
            lock (Store)
            {
                return Store.Devices.Any(d => (string)d["kind"] == "fcm" && (string)d["registration_id"] == token && (int)d["user"] == user);
            }
        }

        /// <summary>Logged out, the app on its login screen.</summary>
        static async Task<string> LoginScreenAsync()
        {
            await Manager.LogoutAsync();
            var screen = TestDevice.Device.Start();
            while (screen.StartsWith("== WelcomeActivity"))
                screen = TestDevice.Run("tap nextButton");
            Assert.Contains("fbLogin", screen);
            return screen;
        }

        /// <summary>Signs in with the provider's button on its stand-in page as this e-mail; gives the screen.</summary>
        static async Task<string> SignInAsync(string button, string email)
        {
            await LoginScreenAsync();
            Assert.StartsWith("== WebAuthenticatorActivity", TestDevice.Run("tap " + button));
            return TestDevice.Run("type provider_email " + email, "tap provider_ok", "wait");
        }

        [Fact]
        public async Task FacebookSignInCreatesTheUserAndRegistersThePushToken()
        {
            var email = $"{Guid.NewGuid():N}@fb.example";

            var screen = await SignInAsync("fbLogin", email);

            Assert.StartsWith("== FirstLoopActivity", screen);
            var user = Store.Users.Single(u => u.Email == email);
            Assert.Equal("facebook:" + email, user.Social);
            Assert.Equal(user.Id, Manager.CurrentUser.User.ID);
            Assert.True(Registered(Token, user.Id));

            var old = Token;
            TestDevice.Run("token", "wait");
            Assert.NotEqual(old, Token);
            Assert.True(Registered(Token, user.Id));
        }

        [Fact]
        public async Task GoogleSignInOfAKnownUserGoesToMainAndCancellingStaysOnLogin()
        {
            var me = await NewUserAsync();
            var user = Store.U(me.User.ID);
            user.Flags["first_loop_validated"] = true;

            Assert.StartsWith("== MainActivity", await SignInAsync("googleLogin", user.Email));
            Assert.Equal(user.Id, Manager.CurrentUser.User.ID);
            Assert.Equal("google-oauth2:" + user.Email, user.Social);

            await LoginScreenAsync();
            var screen = TestDevice.Run("tap fbLogin", "tap provider_cancel", "wait");
            Assert.StartsWith("== ConnectionActivity", screen);
            Assert.Contains("hud_textview \"Could not log in.", screen);
            Assert.Null(Manager.CurrentUser);
        }

        [Fact]
        public async Task PushMessageRefreshesTheUserData()
        {
            var me = await NewUserAsync();
            var other = await NewUserAsync();
            lock (Store)
            {
                Store.U(me.User.ID).Flags["first_loop_validated"] = true;
                Store.Notes.Where(n => n.To == me.User.ID).ToList().ForEach(n => n.Ack ??= DateTimeOffset.UtcNow);
            }
            await LoginAsync(me);
            Assert.StartsWith("== MainActivity", TestDevice.Device.Start());
            Assert.DoesNotContain("main_tab_timeline_button_dot", TestDevice.Run("push", "wait"));

            lock (Store)
            {
                Store.Notify(me.User.ID, 6, other.User.ID, null);
            }
            Assert.Contains("main_tab_timeline_button_dot", TestDevice.Run("push title=Hi body=Hello", "wait"));
        }
    }
}
