using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using SweetApp.Api;
using SweetApp.Helpers;
using SweetApp.Model.Config;
using SweetApp.Model.Contents;
using SweetApp.Model.Notifications;
using SweetApp.Model.Sweets;
using SweetApp.Model.Users;
using SweetApp.UI.Recipient;
using TordaRix;
using TordaRix.Django;
using TordaRix.OAuth;
using Xunit;
using static SweetApp.Tests.TestServer;
using Mode = SweetApp.Api.CurrentUserManager.UpdateTimelineMode;

namespace SweetApp.Tests
{
    // Issue 4: the core's jobs through CurrentUserManager and ApiClient as the program joins them, against the shared SweetServer.
    public class CoreJobsTests
    {
        static readonly string[] UserFiles = { "user.json", "Notifications.json", "Friends.json", "BlockedUsers.json", "Timeline.json" };

        static bool Cached(string name) => SaveAndLoadFile.FileExists(name) && SaveAndLoadFile.LoadText(name) != "";

        static int[] Ids(IEnumerable<object> items) => items.OfType<Sweet>().Select(s => s.ID).ToArray();

        static async Task UseClientAsync(Func<ApiClient, Task> action)
        {
            using (var client = await ClientAsync())
            {
                await action(client);
            }
        }

        #region Account

        [Fact]
        public async Task RegisterSignsTheNewUserIn()
        {
            var email = $"{Guid.NewGuid():N}@test.example";
            var form = new Dictionary<string, object> { { "user", new Dictionary<string, string> { { "email", email }, { "password", Password } } } };

            await Manager.RegisterAsync(email, Password, form);

            Assert.Equal(Store.Users.Single(u => u.Email == email).Id, Manager.CurrentUser.User.ID);
            Assert.Equal(email, Manager.CurrentUser.Email);
            Assert.True(Manager.CurrentUser.NeedFirstLoop());
            Assert.True(Cached("user.json"));
            var ex = await Assert.ThrowsAsync<DjangoUserManagerException>(() => Manager.RegisterAsync(email, Password, form));
            Assert.Equal(DjangoUserManagerException.ReasonType.Register, ex.Reason);
        }

        [Fact]
        public async Task LoginGetsTheProfileAndAWrongPasswordIsRefused()
        {
            var me = await NewUserAsync("Ann", "Login");
            await Manager.LogoutAsync();

            await Manager.LoginAndGetCurrentUserAsync(me.Email, Password);

            Assert.Equal("Ann Login", Manager.CurrentUser.FullName);
            await Assert.ThrowsAsync<OAuthServiceException>(() => Manager.LoginAndGetCurrentUserAsync(me.Email, "wrong"));
            Assert.Null(Manager.CurrentUser);
        }

        [Fact]
        public async Task AnExpiredTokenIsRefreshed()
        {
            var me = await NewUserAsync();
            Store.TokenLifetime = 1;
            try
            {
                await LoginAsync(me);
            }
            finally
            {
                Store.TokenLifetime = (int)Store.Seed["token_lifetime"];
            }
            await Task.Delay(1100);

            // The server refuses the expired token: the profile comes only with a refreshed one.
            Assert.Equal(me, await Manager.RefreshCurrentUserAsync());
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
            Assert.DoesNotContain(await Xamarin.Auth.AccountStore.Create().FindAccountsForServiceAsync(Config.OAuth.ServiceId), a => a.Username == me.Email);
        }

        [Fact]
        public async Task ProfileUpdatePatchesNamesPhotoAndNeedASweet()
        {
            var me = await NewUserAsync();
            var edited = (UserProfilePrivate)me.Clone();
            edited.User.FirstName = "Zoe";
            edited.User.LastName = "Sweet";
            edited.LastDateOffsetNeedASweet = DateTimeOffset.UtcNow;
            var photo = Encoding.ASCII.GetBytes("photo of Zoe");

            await Manager.UpdateWithNewUserAsync(edited, photo);

            var onServer = OnServer(me);
            Assert.Equal(("Zoe", "Sweet", true), (onServer.FirstName, onServer.LastName, onServer.NeedASweet != null));
            Assert.Equal("Zoe Sweet", Manager.CurrentUser.FullName);
            Assert.True(Manager.CurrentUser.NAS);
            using (var http = new HttpClient())
            {
                Assert.Equal(photo, await http.GetByteArrayAsync(Manager.CurrentUser.AvatarUrl));
            }
            // The profile screen's switch.
            await UseClientAsync(client => client.PostNASAsync(false));
            Assert.False((await Manager.RefreshCurrentUserAsync()).NAS);
        }

        [Fact]
        public async Task PasswordIsResetOrChanged()
        {
            var me = await NewUserAsync();
            await UseClientAsync(async client =>
            {
                await Assert.ThrowsAsync<HttpException>(() => client.PatchNewPassword("wrong", "new-pw"));
                await client.PatchNewPassword(Password, "new-pw");
            });
            await Manager.LogoutAsync();
            await UseClientAsync(client => client.ResetPasswordAsync(me.Email));

            Assert.Contains(me.Email, Store.PasswordResets);
            await Assert.ThrowsAsync<OAuthServiceException>(() => Manager.LoginAndGetCurrentUserAsync(me.Email, Password));
            await Manager.LoginAndGetCurrentUserAsync(me.Email, "new-pw");
            Assert.Equal(me, Manager.CurrentUser);
        }

        #endregion

        #region Friends

        [Fact]
        public async Task AnAcceptedRequestMakesFriendsAndARefusedOneDoesNot()
        {
            var bea = await NewUserAsync("Bea");
            var cid = await NewUserAsync("Cid");
            var me = await NewUserAsync();
            await UseClientAsync(async client =>
            {
                await client.PostAskConnectAsync(bea.User.ID);
                await client.PostAskConnectAsync(cid.User.ID);
            });
            await Manager.UpdateConnectionsAsync();
            Assert.True(Manager.IsPendingFriend(bea) && Manager.IsPendingFriend(cid));

            foreach (var (user, accept) in new[] { (bea, true), (cid, false) })
            {
                await LoginAsync(user);
                await Manager.UpdateConnectionsAsync();
                Assert.Equal(me, Assert.Single(Manager.ConnectionsReceived).Applicant);
                await UseClientAsync(client => client.PostAnswerConnectAsync(me.User.ID, accept));
                await Manager.UpdateDynamicDataAsync();
                Assert.Empty(Manager.ConnectionsReceived);
                Assert.Equal(accept, Manager.IsFriend(me));
            }

            await LoginAsync(me);
            await Manager.UpdateDynamicDataAsync();
            Assert.Empty(Manager.ConnectionsSent);
            Assert.Equal(bea, Assert.Single(Manager.RealFriends));
        }

        [Fact]
        public async Task SearchFindsUsersButNotBlockedOnes()
        {
            var bea = await NewUserAsync("Bea");
            var me = await NewUserAsync();
            MakeFriends(me, bea);
            async Task<UserProfilePublic[]> SearchAsync()
            {
                using (var client = await ClientAsync())
                {
                    return (await client.GetPagedUsersAsync(bea.User.LastName, 1)).Items;
                }
            }
            Assert.Equal(bea, Assert.Single(await SearchAsync()));

            await UseClientAsync(client => client.PostBlockAsync(bea.User.ID));
            await Manager.UpdateFriendsAsync();

            Assert.True(Manager.IsBlocked(bea));
            Assert.False(Manager.IsFriend(bea));
            Assert.Empty(await SearchAsync());

            await UseClientAsync(client => client.PostUnblockAsync(bea.User.ID));
            await Manager.UpdateFriendsAsync();

            Assert.False(Manager.IsBlocked(bea));
            Assert.Single(await SearchAsync());
        }

        #endregion

        #region Sweets

        [Fact]
        public async Task SweetsOfEachTypeReachTheirRecipients()
        {
            var bea = await NewUserAsync("Bea");
            var cid = await NewUserAsync("Cid");
            var dan = await NewUserAsync("Dan");
            var me = await NewUserAsync();
            MakeFriends(me, bea, cid);
            await Manager.UpdateEmojisAsync();
            await Manager.UpdateFriendsAsync();
            Sweet quote, link, gif;
            using (var client = await ClientAsync())
            using (var giphy = new GiphyHelper())
            {
                quote = SweetHelper.NewQuote((await client.GetPagedQuotesAsync("courage", 1)).Items[0]);
                link = SweetHelper.NewLink(await client.PostScrapUrlAsync(Server.Url + "pages/welcome"));
                gif = SweetHelper.NewGif((await giphy.SearchAsync("dog", 0))[0]);
            }
            var photo = Encoding.ASCII.GetBytes("a photo");

            // Public, to friends, to Bea (the picker's row 2), to Bea and Cid.
            var sent = Ids(new[] {
                await SweetHelper.NewText("hello").PostAsync(VisibilityItem.Public),
                await SweetHelper.NewPhoto(photo).PostAsync(VisibilityItem.Public),
                await SweetHelper.NewEmoji(Manager.Emojis[1]).PostAsync(VisibilityItem.Internal),
                await gif.PostAsync(VisibilityItem.Internal),
                await quote.PostAsync(Manager.ComputeRecipientItemWithIndexes(new[] { 2 })),
                await link.PostAsync(Manager.ComputeRecipientItemWithIndexes(new[] { 2, 3 })) });

            var received = new Dictionary<UserProfilePublic, SweetParent[]>();
            foreach (var user in new[] { bea, cid, dan })
            {
                await LoginAsync(user);
                await Manager.UpdateBaseTimelineAsync(false, Mode.Reset);
                received[user] = Manager.GetFullTimeline().OfType<SweetParent>().Where(s => sent.Contains(s.ID)).OrderBy(s => s.ID).ToArray();
            }
            Assert.Equal(sent, Ids(received[bea]));
            Assert.Equal(sent.Where((id, i) => i != 4), Ids(received[cid]));
            Assert.Equal(sent.Take(2), Ids(received[dan]));
            var got = received[bea];
            Assert.Equal("hello", got[0].Content.GetContent());
            using (var http = new HttpClient())
            {
                Assert.Equal(photo, await http.GetByteArrayAsync(((ContentPhoto)got[1].Content).ImageURL));
            }
            Assert.Equal(Manager.Emojis[1].Name, ((ContentEmoji)got[2].Content).Name);
            Assert.Equal(gif.Content.GetContent(), got[3].Content.GetContent());
            Assert.Equal("Ernest Hemingway", ((ContentQuote)got[4].Content).Author);
            Assert.Equal("Welcome to SweetApp", ((ContentLink)got[5].Content).Title);
            Assert.Equal(new[] { bea.User.ID, cid.User.ID }, got[5].ReceiverIds);
            Assert.All(got, s => Assert.Equal(me, s.Applicant));
        }

        [Fact]
        public async Task TimelinePagesWithPublicSweetsHiddenAndNeedASweetFriendsSprinkledIn()
        {
            var stranger = await NewUserAsync("Sam");
            var fay = await NewUserAsync("Fay");
            var me = await NewUserAsync();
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
                    Store.Sweets.Add(new SweetServer.SweetItem { Id = Store.NextId(), Sender = fay.User.ID, Visibility = 2, Type = 6, Content = $"s{i}",
                        Date = DateTimeOffset.UtcNow.AddMinutes(i - 60) });
                }
                Store.Sweets.Add(new SweetServer.SweetItem { Id = Store.NextId(), Sender = stranger.User.ID, Visibility = 1, Type = 6, Content = "public",
                    Date = DateTimeOffset.UtcNow });
            }
            Assert.True(await Manager.UpdateBaseTimelineAsync(false, Mode.Reset));
            Assert.Equal(stranger, Manager.GetFullTimeline()[0].Applicant);

            // Hiding the public sweets: 41 in 3 pages of 20, Fay (who needs a sweet) 4th.
            Assert.True(await Manager.UpdateBaseTimelineAsync(true, Mode.Reset));
            var timeline = Manager.GetFullTimeline();
            Assert.Equal(21, timeline.Length);
            Assert.Equal(fay, timeline[3] as UserProfilePublic);
            Assert.DoesNotContain(timeline, item => stranger.Equals(item.Applicant));
            Assert.True(await Manager.UpdateBaseTimelineAsync(Mode.Next));
            Assert.Equal(41, Manager.GetFullTimeline().Length);
            Assert.False(await Manager.UpdateBaseTimelineAsync(Mode.Next));
            var all = Ids(Manager.GetFullTimeline());
            Assert.Equal(41, all.Distinct().Count());

            Assert.False(await Manager.UpdateBaseTimelineAsync(Mode.Reload));
            Assert.Equal(all, Ids(Manager.GetFullTimeline()));
            Assert.Equal(42, Manager.GetFullTimeline().Length);
        }

        /// <summary>Bea, friend of a fresh user who posts a sweet to friends, then Bea logged in.</summary>
        static async Task<(UserProfilePrivate Me, UserProfilePrivate Bea, SweetParent Sweet)> SweetToFriendsAsync()
        {
            var bea = await NewUserAsync("Bea");
            var me = await NewUserAsync();
            MakeFriends(me, bea);
            var sweet = await SweetHelper.NewText("how are you?").PostAsync(VisibilityItem.Internal);
            await LoginAsync(bea);
            await Manager.UpdateBaseTimelineAsync(true, Mode.Reset);
            return (me, bea, Manager.GetSweet(sweet.ID));
        }

        [Fact]
        public async Task AnAnswerIsReadUnderItsSweet()
        {
            var (me, bea, sweet) = await SweetToFriendsAsync();

            await sweet.PostAnswerAsync(SweetHelper.NewText("fine"), sweet.TimelineRecipient);

            Assert.Equal(1, Manager.GetSweet(sweet.ID).MessagesNumber);
            await LoginAsync(me);
            await UseClientAsync(async client =>
            {
                var answer = Assert.Single((await client.GetSweetAnswers(sweet.ID)).Items);
                Assert.Equal(("fine", sweet.ID, (UserProfilePublic)bea), (answer.Content.GetContent(), answer.ParentID.Value, answer.Applicant));
            });
            await Manager.UpdateNotificationsAsync();
            Assert.Contains(Manager.Notifications, n => n.Type == NotificationType.Answer && n.Sweet.ID == sweet.ID);
        }

        [Fact]
        public async Task AMarkIsSentAndReadBack()
        {
            var (_, _, sweet) = await SweetToFriendsAsync();

            // As the mark screen does.
            await UseClientAsync(async client =>
            {
                await client.PostNoteAsync(sweet.ID, 80);
                Manager.UpdateSweet(await client.GetSweetParent(sweet.ID));
            });
            Assert.Equal("80/80/1", $"{sweet.GlobalMark}/{sweet.MyMark}/{sweet.NbMarks}");
        }

        [Fact]
        public async Task AReportIsRecorded()
        {
            var (_, bea, sweet) = await SweetToFriendsAsync();

            await UseClientAsync(client => client.PostReportAsync(sweet.ID));

            Assert.Contains((sweet.ID, bea.User.ID), Store.Reports);
        }

        [Fact]
        public async Task ADeletedSweetLeavesTimelineAndMySweets()
        {
            var (me, _, sweet) = await SweetToFriendsAsync();
            await LoginAsync(me);

            await UseClientAsync(client => client.PostDeleteSweetAsync(sweet.ID));
            await Manager.UpdateBaseTimelineAsync(true, Mode.Reset);
            await Manager.UpdateMySweetsAsync();

            Assert.DoesNotContain(sweet.ID, Ids(Manager.GetFullTimeline()));
            Assert.Empty(Manager.GetMySweetsMine());
        }

        [Fact]
        public async Task MySweetsHoldMineAndThoseSentToMe()
        {
            var bea = await NewUserAsync("Bea");
            var me = await NewUserAsync();
            MakeFriends(me, bea);
            await Manager.UpdateFriendsAsync();

            var toBea = await SweetHelper.NewText("for Bea").PostAsync(Manager.ComputeRecipientItemWithIndexes(new[] { 2 }));
            var toAll = await SweetHelper.NewText("for all").PostAsync(VisibilityItem.Public);

            Assert.Equal(new[] { toAll.ID, toBea.ID }, Ids(Manager.GetMySweetsMine()));
            Assert.Empty(Manager.GetMySweetsInbox());
            await LoginAsync(bea);
            await Manager.UpdateMySweetsAsync();
            Assert.Equal(new[] { toBea.ID }, Ids(Manager.GetMySweetsInbox()));
            Assert.Empty(Manager.GetMySweetsMine());
        }

        #endregion

        #region Notifications, cache, settings

        [Fact]
        public async Task NotificationsAreFetchedThenAcked()
        {
            var bea = await NewUserAsync("Bea");
            var me = await NewUserAsync();
            await UseClientAsync(client => client.PostAskConnectAsync(bea.User.ID));
            await LoginAsync(bea);

            var notifications = await Manager.UpdateNotificationsAsync();

            Assert.Equal(new[] { NotificationType.Lili }, notifications.Select(n => n.Type));
            Assert.All(Store.Notes.Where(n => n.To == bea.User.ID), n => Assert.NotNull(n.Ack));
            Assert.Single(await Manager.UpdateNotificationsAsync());
            Assert.True(Manager.HasUnreadNotification);
            Manager.ReadAllNotifications();
            Assert.False(Manager.HasUnreadNotification);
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
            await restarted.LoadAndGetCurrentUserAsync();
            await restarted.LoadFirstUserDataAsync();

            Assert.Equal(me, restarted.CurrentUser);
            Assert.Equal(Store.Seeded("emojis").Select(e => (string)e["name"]), restarted.Emojis.Select(e => e.Name));
            Assert.Equal(new[] { "Fay", "Lili" }, restarted.Friends.Select(u => u.User.FirstName));
            Assert.Equal(timeline, Ids(restarted.GetFullTimeline()));
        }

        [Fact]
        public async Task TheApiVersionIsCheckedAgainstTheServers()
        {
            var version = Store.Seed["api_version"];
            async Task<VersionStatus> CheckAsync()
            {
                using (var client = new ApiClient(null))
                {
                    return (await client.CheckCurrentApiVersion()).Status;
                }
            }
            try
            {
                Assert.Equal(VersionStatus.OK, await CheckAsync());
                version["current"] = 3;
                Assert.Equal(VersionStatus.Acceptable, await CheckAsync());
                version["minimum"] = 3;
                Assert.Equal(VersionStatus.Rejected, await CheckAsync());
            }
            finally
            {
                version["current"] = 2;
                version["minimum"] = 1;
            }
        }

        [Fact]
        public async Task TheDeviceIsRegisteredForPushMessages()
        {
            var me = await NewUserAsync();
            var token = Guid.NewGuid().ToString("N");

            await UseClientAsync(client => client.RegisterFCMDevice(token, "device-1"));

            var device = Assert.Single(Store.Devices, d => (string)d["registration_id"] == token);
            Assert.Equal(("fcm", "FCM", "device-1", me.User.ID),
                ((string)device["kind"], (string)device["cloud_message_type"], (string)device["device_id"], (int)device["user"]));
        }

        [Fact]
        public async Task GifsAreFoundBySearchAndById()
        {
            using (var giphy = new GiphyHelper())
            {
                var found = await giphy.SearchAsync("cat", 0);
                Assert.Equal(new[] { "sweetcat", "thankyou" }, found.Select(g => g.Id));
                var results = new GiphySearchResultWrapper();
                results.AddRange(found);
                Assert.StartsWith("GIF89a", Encoding.ASCII.GetString(await results.GetImageStillAsync(1, CancellationToken.None)));

                Assert.Equal("happydog", (await giphy.GetById("happydog")).Id);
                Assert.Null(await giphy.GetById("nothing"));
            }
        }

        #endregion
    }
}
