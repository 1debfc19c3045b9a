/*
 * Tests CurrentUserManager against the shared SweetServer test store: each test first creates its
 * own user with NewUserAsync, then drives the shared Manager. Server data is set up directly,
 * through OnServer for a user's profile and through Store for settings and sweets. The changed
 * token lifetime is restored in a finally block, so tests that later use the same store get the
 * seeded value back. Assertions read the manager's state, its cached files and the Xamarin.Auth
 * account store, and the last test builds a second manager to read that cache back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SweetApp.Api;
using SweetApp.Model.Sweets;
using SweetApp.Model.Users;
using TordaRix;
using Xunit;
using static SweetApp.Tests.TestServer;
using Mode = SweetApp.Api.CurrentUserManager.UpdateTimelineMode;

namespace SweetApp.Tests
{
    // Issue 4: the core's rules that no screen test takes, through CurrentUserManager as the program joins it, against the shared SweetServer.
    public class CoreJobsTests
    {
        /// <summary>
        /// The per-user cache files: RefreshFirstUserDataAsync must fill every one, and logout must
        /// empty or remove every one.
        /// </summary>
        static readonly string[] UserFiles = { "user.json", "Notifications.json", "Friends.json", "BlockedUsers.json", "Timeline.json" };

        /// <summary>
        /// A file counts as cached only if it exists and its text is not empty, so a file that
        /// logout emptied counts the same as one it deleted.
        /// </summary>
        static bool Cached(string name) => SaveAndLoadFile.FileExists(name) && SaveAndLoadFile.LoadText(name) != "";

        /// <summary>
        /// Keeps only Sweet items and drops the other timeline entries, such as the user profiles
        /// mixed in, so two timelines can be compared by their sweets' IDs in order.
        /// </summary>
        static int[] Ids(IEnumerable<object> items) => items.OfType<Sweet>().Select(s => s.ID).ToArray();

        [Fact]
        public async Task AnExpiredTokenIsRefreshed()
        {
            var me = await NewUserAsync();
            // With a one-second lifetime, the token issued at login is already expired after the
            // delay below.
            Store.TokenLifetime = 1;
            try
            {
                await LoginAsync(me);
            }
            finally
            {
                // Restores the seeded lifetime even if login throws, so later logins elsewhere get
                // normal tokens.
                Store.TokenLifetime = (int)Store.Seed["token_lifetime"];
            }
            // 1100 ms is just past the 1 s lifetime.
            await Task.Delay(1100);

            // The server refuses the expired token: the profile comes only with a refreshed one.
            Assert.Equal(me, await Manager.RefreshCurrentUserAsync());
        }

        [Fact]
        public async Task AnAvatarThatCannotBeDownloadedLeavesTheProfileUpdated()
        {
            var me = await NewUserAsync();
            // The new photo path is random, so it names no avatar stored earlier; the refresh must
            // still report it as the AvatarUrl.
            OnServer(me).Photo = $"media/avatars/{Guid.NewGuid():N}.png";

            Assert.EndsWith(OnServer(me).Photo, (await Manager.RefreshCurrentUserAsync()).AvatarUrl);
        }

        [Fact]
        public async Task LogoutClearsTheCachedFiles()
        {
            var me = await NewUserAsync();
            await Manager.RefreshFirstUserDataAsync();
            Assert.All(UserFiles, name => Assert.True(Cached(name), name));

            await Manager.LogoutAsync();

            Assert.All(UserFiles, name => Assert.False(Cached(name), name));
            Assert.Null(Manager.CurrentUser);
            Assert.Empty(Manager.Friends);
            // The account saved under the user's e-mail for the app's OAuth service must be gone
            // from the account store too.
            Assert.DoesNotContain(await Xamarin.Auth.AccountStore.Create().FindAccountsForServiceAsync(Config.OAuth.ServiceId), a => a.Username == me.Email);
        }

        [Fact]
        public async Task TimelinePagesWithPublicSweetsHiddenAndNeedASweetFriendsSprinkledIn()
        {
            var stranger = await NewUserAsync("Sam");
            var fay = await NewUserAsync("Fay");
            var me = await NewUserAsync();
            // A reload of the empty timeline gets its first page.
            Assert.False(await Manager.UpdateBaseTimelineAsync(Mode.Reload));
            Assert.NotEmpty(Manager.GetFullTimeline());
            // Lili's 3 sweets only: a reload keeps them.
            Assert.False(await Manager.UpdateBaseTimelineAsync(true, Mode.Reset));
            Assert.False(await Manager.UpdateBaseTimelineAsync(true, Mode.Reload));
            Assert.Equal(3, Manager.GetFullTimeline().Length);

            MakeFriends(me, fay);
            lock (Store)
            {
                OnServer(fay).NeedASweet = DateTimeOffset.UtcNow;
                for (int i = 0; i < 38; i++)
                {
                    // Fay's 38 sweets are dated from 60 to 23 minutes ago, so all of them are
                    // older than the stranger's sweet added next.
                    Store.Sweets.Add(new SweetServer.SweetItem { Id = Store.NextId(), Sender = fay.User.ID, Visibility = 2, Type = 6, Content = $"s{i}",
                        Date = DateTimeOffset.UtcNow.AddMinutes(i - 60) });
                }
                Store.Sweets.Add(new SweetServer.SweetItem { Id = Store.NextId(), Sender = stranger.User.ID, Visibility = 1, Type = 6, Content = "public",
                    Date = DateTimeOffset.UtcNow });
            }
            // With public sweets shown there are 42 sweets (38 + 3 + 1), more than one page of 20,
            // so this gives true, and the stranger's sweet is the newest and comes first.
            Assert.True(await Manager.UpdateBaseTimelineAsync(false, Mode.Reset));
            Assert.Equal(stranger, Manager.GetFullTimeline()[0].Applicant);

            // Hiding the public sweets: 41 in 3 pages of 20, Fay (who needs a sweet) 4th.
            Assert.True(await Manager.UpdateBaseTimelineAsync(true, Mode.Reset));
            var timeline = Manager.GetFullTimeline();
            // 21 items are the first page's 20 sweets plus Fay's profile.
            Assert.Equal(21, timeline.Length);
            Assert.Equal(fay, timeline[3] as UserProfilePublic);
            Assert.DoesNotContain(timeline, item => stranger.Equals(item.Applicant));
            // Page 2 gives 40 sweets plus the profile, 41 items, and true because 1 sweet remains;
            // page 3 takes that last sweet and gives false.
            Assert.True(await Manager.UpdateBaseTimelineAsync(Mode.Next));
            Assert.Equal(41, Manager.GetFullTimeline().Length);
            Assert.False(await Manager.UpdateBaseTimelineAsync(Mode.Next));
            // These are sweet IDs only, so 41 distinct values means no sweet came twice across the
            // three pages.
            var all = Ids(Manager.GetFullTimeline());
            Assert.Equal(41, all.Distinct().Count());

            Assert.False(await Manager.UpdateBaseTimelineAsync(Mode.Reload));
            Assert.Equal(all, Ids(Manager.GetFullTimeline()));
            // 42 items are the same 41 sweets plus Fay's profile, included once, so the reload
            // neither changes the sweets' order nor adds the profile again.
            Assert.Equal(42, Manager.GetFullTimeline().Length);
        }

        [Fact]
        public async Task EmojisFriendsAndTimelineAreLoadedBackFromFilesOnANewStart()
        {
            var fay = await NewUserAsync("Fay");
            var me = await NewUserAsync();
            MakeFriends(me, fay);
            await Manager.RefreshFirstUserDataAsync();
            var timeline = Ids(Manager.GetFullTimeline());

            // A new start of the app: a new manager (the singleton's private constructor), loaded as the welcome screen does.
            var restarted = (CurrentUserManager)Activator.CreateInstance(typeof(CurrentUserManager), true);
            // The user is loaded first and the first user data after it, in the same order the
            // welcome screen uses.
            await restarted.LoadAndGetCurrentUserAsync();
            await restarted.LoadFirstUserDataAsync();

            Assert.Equal(me, restarted.CurrentUser);
            // The emoji names read back must match the seeded emojis in their seeded order.
            Assert.Equal(Store.Seeded("emojis").Select(e => (string)e["name"]), restarted.Emojis.Select(e => e.Name));
            Assert.Equal(new[] { "Fay", "Lili" }, restarted.Friends.Select(u => u.User.FirstName));
            // The restarted manager's timeline, read from the cached files, must hold the same
            // sweets in the same order as before the restart.
            Assert.Equal(timeline, Ids(restarted.GetFullTimeline()));
        }
    }
}
