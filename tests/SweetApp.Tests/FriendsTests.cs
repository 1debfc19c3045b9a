/*
 * Drives the Friends features through TestDevice command strings, then checks both the returned
 * screen text and the server's Store. Each test makes users with NewUserAsync and a logged-in main
 * user with MainUserAsync. It opens the Friends tab through OpenFriends, then taps, types and
 * answers dialogs, reading the screen each command returns. Friendships, requests and blocks are
 * checked in Store after the device acts. Renumber moves the robot user to another id for one
 * test, and a finally block moves it back.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using SweetApp.Model.Users;
using User = SweetServer.User;
using Xunit;
using static SweetApp.Tests.TestServer;

namespace SweetApp.Tests
{
    // Issue 9: the Friends tab, friend requests, user search and public profiles, through the device.
    public class FriendsTests
    {
        /// <summary>Starts the app and gives the Friends tab.</summary>
        static string OpenFriends()
        {
            TestDevice.Start();
            // Start comes before any command. The waits on either side of the tap let the tab load
            // before its screen is returned.
            return TestDevice.Run("wait", "tap main_tab_friends_button", "wait");
        }

        /// <summary>
        /// Looks only one way, asking whether b is among a's friends in Store, so the tests check
        /// both directions.
        /// </summary>
        static bool Friends(UserProfilePublic a, UserProfilePublic b) => Store.Friends(a.User.ID).Any(u => u.Id == b.User.ID);

        [Fact]
        public async Task FriendsTabListsFriendsUnderTheirInitialRefreshesOnPullAndDotsTheRequestsButton()
        {
            var bob = await NewUserAsync("Bob");
            var cora = await NewUserAsync("Cora");
            var eve = await NewUserAsync("Eve");
            var dan = await NewUserAsync("Dan");
            var nameless = await NewUserAsync("", "Nameless");
            // The main user becomes friends with bob, cora and nameless; dan and eve are not
            // friends yet.
            var me = await MainUserAsync("Ann", bob, cora, nameless);
            // Dan's pending request is what puts the dot on the requests button.
            Request(dan, me);
            // The user data is refreshed before the tab opens, so the request is already known
            // when the screen is built.
            await Manager.RefreshFirstUserDataAsync();
            var screen = OpenFriends();
            Assert.Contains("connectDotView", screen);
            // Friends are grouped under the first letter of their name. The nameless user, whose
            // first name is empty, falls under a blank title and shows as " Nameless". B, C and L
            // follow in order.
            Assert.Matches("title_textview \" \"\\s+#\\d+\\s+avatar_imageview \\[image\\]\\s+name_textview \" Nameless\"\\s+#\\d+\\s+title_textview \"B\"\\s+#\\d+\\s+avatar_imageview \\[image\\]\\s+name_textview \"Bob [\\s\\S]*\"C\"[\\s\\S]*\"Cora [\\s\\S]*\"L\"[\\s\\S]*\"Lili Sweet\"", screen);

            MakeFriends(me, eve);
            lock (Store)
                Store.Connections.RemoveAll(c => c.From == dan.User.ID);
            // The pull to refresh must pick up eve, who became a friend on the server only.
            screen = TestDevice.Run("refresh swipeContainer", "wait");
            Assert.Contains("title_textview \"E\"", screen);
            Assert.DoesNotContain("connectDotView", screen);
        }

        [Fact]
        public async Task RequestsScreenAcceptsAndRefusesOnTheServerForBothUsers()
        {
            var carl = await NewUserAsync("Carl");
            var dan = await NewUserAsync("Dan");
            var me = await MainUserAsync("Ann");
            Request(carl, me);
            Request(dan, me);
            OpenFriends();
            // Both requests are listed. Row 0 is carl's, as the next dialog shows.
            var screen = TestDevice.Run("tap connectButton", "wait");
            Assert.Contains("friendship_item_name_textview \"Dan ", screen);
            Assert.Contains("\"Do you want to be friends with Carl?\"", TestDevice.Run("tapin GroupsList 0 friendship_item_answer_button"));
            // Positive accepts carl, which leaves dan's request in row 0 for the next answer.
            TestDevice.Run("button positive", "wait", "tapin GroupsList 0 friendship_item_answer_button");
            // Negative refuses dan, leaving the list empty.
            Assert.Contains("NoContentView \"No friend requests.\"", TestDevice.Run("button negative", "wait"));
            Assert.True(Friends(me, carl) && Friends(carl, me));
            // A refused request leaves no connection at all between the two users.
            Assert.Null(Store.ConnectionBetween(me.User.ID, dan.User.ID));
            // Back returns to the Friends tab, which now lists carl.
            Assert.Contains("name_textview \"Carl ", TestDevice.Run("back"));
        }

        [Fact]
        public async Task SearchListsUsersPageByPageAndItsShareRowSharesTheApp()
        {
            // The random suffix makes the search match only the users added below.
            var name = "Pat" + Guid.NewGuid().ToString("N").Substring(0, 6);
            lock (Store)
            {
                // Fifty-five users, P01 to P55, fill a first page of 50 and a second page of 5.
                for (int i = 1; i <= 55; i++)
                    Store.AddUser($"{Guid.NewGuid():N}@test.example", Password, name, $"P{i:00}");
            }
            await MainUserAsync("Ann");
            OpenFriends();
            var screen = TestDevice.Run("tap searchButton", "type search_friends_search_edittext " + name, "enter search_friends_search_edittext", "wait");
            Assert.Contains($"\"{name} P01\"", screen);
            // Two scrolls, with a wait between them, load the second page.
            screen = TestDevice.Run("scroll search_friends_recyclerview", "wait", "scroll search_friends_recyclerview"); // page 2 (50 a page)
            // Rows #0 to #54 are the 55 users and #55 is the share row after them. So the last
            // user row must be P55, followed by the invitation.
            Assert.Contains($"#54\n      avatar_imageview [image]\n      name_textview \"{name} P55\"\n    #55\n      \"Invite friends to SweetApp\"", screen);
            // ActivityThread.External holds the requests the app made to other apps. The share row
            // and the empty-result share button each add one, hence shares + 2 below.
            var shares = ActivityThread.External.Count;
            // Tapping the share row starts a SEND intent, which the screen shows as waiting for
            // its answer.
            Assert.Contains("-- waiting: Intent { act=android.intent.action.SEND", TestDevice.Run("item search_friends_recyclerview 55"));
            // A name no user has brings up the empty view, with its own share button.
            screen = TestDevice.Run("type search_friends_search_edittext nobody" + name, "enter search_friends_search_edittext", "wait");
            Assert.Contains("\"Nobody found.\"", screen);
            TestDevice.Run("tap search_friends_nocontent_share_button");
            Assert.Equal(shares + 2, ActivityThread.External.Count);
        }

        [Fact]
        public async Task FriendProfileShowsTheirSweetsDeletesAndBlocks()
        {
            var bob = await NewUserAsync("Bob");
            var carl = await NewUserAsync("Carl");
            var me = await MainUserAsync("Ann", bob, carl);
            Post(bob, 6, "Hi from Bob");
            OpenFriends();
            var screen = TestDevice.Run("item listView 1", "wait");
            Assert.Contains("timeline_text_content_textview \"Hi from Bob\"", screen);
            Assert.Contains("send_sweet_button \"Send a sweet\"", screen); // its new sweet: NewSweetTests

            TestDevice.Run("tap friends_button");
            // On a friend's profile, the friends button asks about ending the friendship. Positive
            // ends it on both sides and the button reverts to Add as friend.
            Assert.Contains("friends_button \"Add as friend\"", TestDevice.Run("button positive", "wait"));
            Assert.False(Friends(me, bob) || Friends(bob, me));

            // With bob no longer a friend, row 1 is now carl. Negative on the first dialog leads
            // to the block question.
            TestDevice.Run("back", "item listView 1", "wait", "tap friends_button");
            Assert.Contains("\"Block this user? They will no longer send you sweets.\"", TestDevice.Run("button negative"));
            // Confirming the block turns the send button into Unblock and records the block in
            // Store.
            Assert.Contains("send_sweet_button \"Unblock\"", TestDevice.Run("button positive", "wait"));
            Assert.Contains((me.User.ID, carl.User.ID), Store.Blocks);
        }

        [Fact]
        public async Task ProfileOfSomeoneFoundAsksCancelsTheRequestBlocksAndUnblocks()
        {
            // The random suffix keeps the search down to this one user, so row 0 below is dan.
            var dan = await NewUserAsync("Dan" + Guid.NewGuid().ToString("N").Substring(0, 6));
            var me = await MainUserAsync("Ann");
            OpenFriends();
            TestDevice.Run("tap searchButton", "type search_friends_search_edittext " + dan.User.FirstName, "enter search_friends_search_edittext", "wait");
            Assert.Contains("friends_button \"Add as friend\"", TestDevice.Run("item search_friends_recyclerview 0", "wait"));
            Assert.Contains("friends_button \"Request sent\"", TestDevice.Run("tap friends_button", "wait"));
            // The request is stored from me to dan and stays unaccepted until dan answers.
            Assert.Contains(Store.Connections, c => c.From == me.User.ID && c.To == dan.User.ID && !c.Accepted);
            Assert.Contains("\"Cancel your friend request?\"", TestDevice.Run("tap friends_button"));
            Assert.Contains("friends_button \"Add as friend\"", TestDevice.Run("button positive", "wait"));
            // Cancelling removes the connection rather than leaving it unaccepted.
            Assert.Null(Store.ConnectionBetween(me.User.ID, dan.User.ID));

            // On a stranger's profile the send button blocks and unblocks, each time after a
            // confirmation.
            Assert.Contains("send_sweet_button \"Unblock\"", TestDevice.Run("tap send_sweet_button", "button positive", "wait"));
            Assert.Contains((me.User.ID, dan.User.ID), Store.Blocks);
            Assert.Contains("send_sweet_button \"Block\"", TestDevice.Run("tap send_sweet_button", "button positive", "wait"));
            // After unblocking, no block made by me remains.
            Assert.DoesNotContain(Store.Blocks, b => b.By == me.User.ID);
        }

        [Fact]
        public async Task RobotProfileShowsItsTimelineWhateverItsId()
        {
            var lili = Store.FindUser("lili");
            var id = lili.Id;
            Renumber(lili, Store.NextId() + 7); // the robot's id is no page number
            // The finally puts the old id back, so later tests sharing Store find the robot where
            // they expect it.
            try
            {
                await MainUserAsync("Ann");
                OpenFriends();
                var screen = TestDevice.Run("item listView 1", "wait");
                Assert.Contains("description_textview \"Lili, the SweetApp robot", screen);
                // No button_layout means the robot's profile offers no friend or sweet buttons.
                Assert.DoesNotContain("button_layout", screen);
                Assert.Contains("\"Welcome to SweetApp! Send a sweet to someone you love.\"", screen);
            }
            finally
            {
                Renumber(lili, id);
            }
        }

        /// <summary>
        /// Gives a user a new id under the Store lock. Connections at either end, sweets sent and
        /// notes from that user follow it to the new id. Other references to the old id, such as
        /// receivers or blocks, are left unchanged.
        /// </summary>
        static void Renumber(User user, int id)
        {
            lock (Store)
            {
                int old = user.Id;
                user.Id = id;
                foreach (var c in Store.Connections)
                {
                    // Each end of a connection is checked on its own, so only the ends that held
                    // the old id change.
                    c.From = c.From == old ? id : c.From;
                    c.To = c.To == old ? id : c.To;
                }
                // ToList is needed to reach List's ForEach; the sweets themselves are changed in
                // place.
                Store.Sweets.Where(s => s.Sender == old).ToList().ForEach(s => s.Sender = id);
                Store.Notes.Where(n => n.From == old).ToList().ForEach(n => n.From = id);
            }
        }
    }
}
