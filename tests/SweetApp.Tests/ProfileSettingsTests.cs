/*
 * Drives the profile and settings tabs on the device and checks each action on both the screen and
 * the server. OnTabAsync makes a fresh logged-in Ann, starts the app and opens the named tab.
 * Tests then issue TestDevice commands and compare the results with OnServer(user) or Store.
 * Requests to other apps, such as the store page and the share sheet, are read from
 * ActivityThread.External and answered at the end.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;
using SweetApp.Model.Users;
using Xunit;
using static SweetApp.Tests.TestServer;

namespace SweetApp.Tests
{
    // Issue 10: the profile tab (lists, need-a-sweet, edit profile) and each row of the settings tab, through the device.
    public class ProfileSettingsTests
    {
        /// <summary>A fresh Ann past the first loop, friend of these, logged in; the app started on this tab.</summary>
        static async Task<UserProfilePrivate> OnTabAsync(string tab, params UserProfilePublic[] friends)
        {
            var user = await MainUserAsync("Ann", friends);
            TestDevice.Start();
            // The tab name is joined into the button id, so "profile" taps
            // main_tab_profile_button.
            TestDevice.Run("tap main_tab_" + tab + "_button");
            return user;
        }

        #region Profile tab

        [Fact]
        public async Task ProfileListsTheInboxAndMySweetsFromTheServer()
        {
            var bob = await NewUserAsync("Bob");
            var ann = await MainUserAsync("Ann", bob);
            // A text sweet from bob with visibility 3 and ann as its receiver, which is what fills
            // ann's inbox.
            Post(bob, 6, "Hello Ann", 3, ann);
            Post(ann, 6, "Ann to friends");

            TestDevice.Start();
            var screen = TestDevice.Run("tap main_tab_profile_button");
            Assert.Contains("\"Hello Ann\"", screen);
            // The inbox shows what ann received, not what ann sent.
            Assert.DoesNotContain("Ann to friends", screen);

            Post(bob, 6, "Hello again", 3, ann);
            // A pull to refresh fetches the sweet posted after the tab opened.
            Assert.Contains("\"Hello again\"", TestDevice.Run("refresh my_profile_swipe_container"));

            screen = TestDevice.Run("tap my_profile_tab_my_sweets");
            Assert.Contains("\"Ann to friends\"", screen);
            Assert.DoesNotContain("Hello Ann", screen);

            // A second fresh Ann has received nothing, so the empty card shows. The screen is read
            // without sending any command.
            await OnTabAsync("profile");
            Assert.Contains("my_profile_card_text \"You have not received any sweets yet.\"", TestDevice.Device.Screen());
        }

        [Fact]
        public async Task NeedASweetSwitchSetsTheServer()
        {
            var ann = await OnTabAsync("profile");

            Assert.Contains("my_profile_nas_subtitle", TestDevice.Run("tap my_profile_nas_ko_layout"));
            // NeedASweet is set on the server while the switch is on and null once it is off.
            Assert.NotNull(OnServer(ann).NeedASweet);
            Assert.DoesNotContain("my_profile_nas_subtitle", TestDevice.Run("tap my_profile_nas_ok_layout"));
            Assert.Null(OnServer(ann).NeedASweet);
        }

        [Fact]
        public async Task EditProfileSavesTheNamesAndTheAvatar()
        {
            var photo = TestDataFolder.Png("avatar.png");
            var ann = await OnTabAsync("profile");

            TestDevice.Run("tap my_profile_edit", "tap edit_profile_avatar", "pick " + photo, "type edit_profile_firstname Annie");
            // A blank last name is refused with a toast.
            Assert.Contains("-- toast \"All fields must be filled in.\"", TestDevice.Run("type edit_profile_lastname  ", "tap edit_profile_ok"));
            var screen = TestDevice.Run("type edit_profile_lastname Leeds", "tap edit_profile_ok");

            Assert.Contains("my_profile_name \"Annie Leeds\"", screen);
            Assert.Equal(("Annie", "Leeds"), (OnServer(ann).FirstName, OnServer(ann).LastName));
            // The avatar stored on the server holds exactly the bytes of the picked file.
            Assert.Equal(File.ReadAllBytes(photo), Store.Files[OnServer(ann).Photo].Data);
            var shown = new MemoryStream();
            ((BitmapDrawable)ActivityThread.Activities.Last().FindViewById<ImageView>(SweetApp.Droid.Resource.Id.my_profile_avatar).Drawable).Bitmap.Compress(Bitmap.CompressFormat.Png, 100, shown);
            Assert.Equal(File.ReadAllBytes(photo), shown.ToArray());
        }

        #endregion

        #region Settings tab

        [Fact]
        public async Task ChangePasswordMakesTheNewPasswordTheOneThatLogsIn()
        {
            var ann = await OnTabAsync("settings");

            TestDevice.Run("tap Change password", "type change_pwd_current_pwd_edittext " + Password, "type change_pwd_new_pwd_edittext new-pw");
            // A confirmation that differs from the new password is refused with a toast, so the
            // dialog is opened again with matching entries.
            Assert.Contains("-- toast \"The new password and its confirmation do not match.\"", TestDevice.Run("type change_pwd_conf_pwd_edittext other", "button positive"));
            TestDevice.Run("tap Change password", "type change_pwd_current_pwd_edittext " + Password, "type change_pwd_new_pwd_edittext new-pw",
                "type change_pwd_conf_pwd_edittext new-pw", "button positive");

            // Logging in with new-pw and getting ann back shows the server took the new password.
            await Manager.LoginAndGetCurrentUserAsync(ann.Email, "new-pw");
            Assert.Equal(ann.User.ID, Manager.CurrentUser.User.ID);
        }

        [Fact]
        public async Task PushNotificationSwitchesAreSavedToTheProfile()
        {
            var ann = await OnTabAsync("settings");

            // Two switches are turned on and the third is left as it was.
            TestDevice.Run("tap Push notifications", "tap I receive a sweet", "tap A friend needs a sweet", "button positive");

            var flags = OnServer(ann).Flags;
            Assert.True(flags["notification_sweet_received"] && flags["notification_nas_changed"]);
            // GetValueOrDefault reads a missing key as false, so an absent flag counts as off.
            Assert.False(flags.GetValueOrDefault("notification_answered"));
            // Reopening the dialog shows the saved state; the negative button then closes it.
            Assert.Contains("\"A friend needs a sweet\" [checked]", TestDevice.Run("tap Push notifications"));
            TestDevice.Run("button negative");
        }

        [Fact]
        public async Task HelpShowsTheItemsAndTheirSubItems()
        {
            await OnTabAsync("settings");

            var screen = TestDevice.Run("tap Help");

            // Each \\n in the expected text is a literal backslash and n, as the screen prints
            // line breaks.
            Assert.Contains("Your timeline shows the sweets you send and receive.\\n- Mark a sweet from 0 to 100\\n- Answer a sweet", screen);
            Assert.Contains("Have fun with SweetApp!", screen);
            TestDevice.Run("button positive");
        }

        [Fact]
        public async Task RateAndShareStartTheStoreAndTheShareSheet()
        {
            await OnTabAsync("settings");

            Assert.Contains("-- waiting: Intent { act=android.intent.action.VIEW dat=https://play.google.com/store/apps/details?id=" + Application.Context.PackageName,
                TestDevice.Run("tap Rate the app"));
            TestDevice.Run("tap Share the app");

            // The share goes through a chooser, and the inner SEND intent is read from its
            // ExtraIntent.
            var share = (Intent)ActivityThread.External.Last().Intent.GetParcelableExtra(Intent.ExtraIntent);
            Assert.Equal((Intent.ActionSend, "text/plain"), (share.Action, share.Type));
            Assert.False(string.IsNullOrEmpty(share.GetStringExtra(Intent.ExtraText)));
            // Every pending request to another app is answered Canceled. ToList takes a copy
            // first, so answering cannot disturb the loop.
            foreach (var request in ActivityThread.External.ToList())
                request.Answer(Result.Canceled, null);
        }

        [Fact]
        public async Task PrivacyOpensTheLegalScreen()
        {
            await OnTabAsync("settings");

            // Privacy opens LegalActivity, which loads a local HTML asset; back returns to
            // MainActivity.
            Assert.StartsWith("== LegalActivity\n  legal_web_view \"Privacy policy\" file:///android_asset/confidential.html", TestDevice.Run("tap Privacy"));
            Assert.StartsWith("== MainActivity", TestDevice.Run("back"));
        }

        [Fact]
        public async Task LogOutGoesBackToTheConnectionScreenAndClearsTheCache()
        {
            await OnTabAsync("settings");

            var screen = TestDevice.Run("tap Log out", "button positive", "wait");

            // Confirming log out goes back to ConnectionActivity, which shows the login button.
            Assert.StartsWith("== ConnectionActivity", screen);
            Assert.Contains("loginButton", screen);
            Assert.Null(Manager.CurrentUser); // the files it clears: CoreJobsTests
        }

        #endregion
    }
}
