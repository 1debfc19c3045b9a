/*
 * Drives the timeline tab on the device against content written straight into the server's Store.
 * Each test makes a fresh Ann who is a friend of a fresh Bob, posts Bob's sweets with the
 * TestServer helpers, and then starts the app as a new process so that the timeline loads from
 * scratch. The checks go through the screen text, with Row selecting one card, and through the
 * Store records that the app's actions must change: reports, blocks, deletions, marks, answers and
 * notifications. Store is locked wherever a test writes to it directly, because the server reads
 * it on other threads.
 */
using System;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using SweetApp.Model.Users;
using Xunit;
using static SweetApp.Tests.TestDevice;
using static SweetApp.Tests.TestServer;

namespace SweetApp.Tests
{
    // Issue 7: the timeline tab and what opens from it (cards, viewers, long press, marks, answers, notifications), through the device.
    public class TimelineTests
    {
        /// <summary>A fresh Ann past the first loop, logged in, friend of a fresh Bob.</summary>
        static async Task<(UserProfilePrivate Me, UserProfilePrivate Bob)> UsersAsync()
        {
            // Bob is registered first, and MainUserAsync then logs out of Bob's session, so Ann
            // ends up as the one logged in.
            var bob = await NewUserAsync("Bob");
            return (await MainUserAsync("Ann", bob), bob);
        }

        /// <summary>Starts the app as a fresh process does (first load of the timeline): the timeline screen.</summary>
        static string Open(bool hidePublic = true)
        {
            // Set before the start so the first load already uses it; passing false shows public
            // sweets.
            Manager.HidePublic = hidePublic;
            TestDevice.Start();
            // "wait" lets the first timeline load finish before the screen is read.
            return TestDevice.Run("wait");
        }

        static void PostPhoto(UserProfilePublic from)
        {
            int id;
            // The id, the photo path entry and the file stay consistent because they are written
            // under one lock, before Post refers to the id.
            lock (Store)
            {
                Store.Photos[id = Store.NextId()] = $"media/photos/{id}.gif";
                // The file is a 4 by 4 GIF served as image/gif, so the photo card has an image to
                // load.
                Store.Files[Store.Photos[id]] = (SweetServer.Store.PlaceholderGif(4, 4, "photo"), "image/gif");
            }
            // A photo sweet's content is the id of the photo entry, written as text.
            Post(from, 2, id.ToString()).Annotation = "At the beach";
        }

        static string LinkUrl => Server.Url + "pages/welcome";

        /// <summary>
        /// Giving the link its title, description and image lets the card show "Welcome to
        /// SweetApp" without fetching the page.
        /// </summary>
        static void PostLink(UserProfilePublic from) => Post(from, 3, LinkUrl).Link = new JsonObject { ["id"] = 0, ["url"] = LinkUrl,
            ["title"] = "Welcome to SweetApp", ["description"] = "Sweets", ["image"] = Server.Url + "media/static/welcome.gif" };

        [Fact]
        public async Task FirstLoadShowsACardPerContentTypeAndNeedASweetFriendsWhoseBoostOpensANewSweetToThem()
        {
            var (me, bob) = await UsersAsync();
            Post(bob, 6, "Hi Ann");
            Post(bob, 4, "2");
            Post(bob, 5, "4");
            PostPhoto(bob);
            Post(bob, 1, "happydog");
            PostLink(bob);
            // Bob's need-a-sweet flag is set after the six posts, so its card is newest but one:
            // rows come out link 0, GIF 1, photo 2, need-a-sweet 3, quote 4, emoji 5, text 6.
            lock (Store) Store.SetNeedASweet(OnServer(bob), DateTimeOffset.UtcNow);

            var screen = Open();

            Assert.Contains("titleTextView \"Welcome to SweetApp\"", Row(screen, 0));
            Assert.Contains("imageView [image]", Row(screen, 1));
            Assert.Contains("annotationTextView \"At the beach\"", Row(screen, 2));
            Assert.Contains("\"Needs a sweet!\"", Row(screen, 3));
            Assert.Contains("authorTextView \"Ernest Hemingway\"", Row(screen, 4));
            Assert.Contains("imageView [image]", Row(screen, 5));
            Assert.Contains("timeline_text_content_textview \"Hi Ann\"", Row(screen, 6));

            // Boosting from Bob's need-a-sweet card opens a new sweet already addressed to Bob.
            Assert.StartsWith("== NewSweetActivity", TestDevice.Run("tapin timelineRecyclerView 3 boostButton"));
            // The first ok goes from the text to the recipient step; the second one sends.
            Assert.Contains("recipient_visibility_title \"Bob", TestDevice.Run("type newsweet_text_edittext Cheer up", "tap ok_button"));
            TestDevice.Run("tap ok_button");
            Assert.Contains(Store.Sweets, s => s.Sender == me.User.ID && s.Content == "Cheer up" && s.Receivers.SequenceEqual(new[] { bob.User.ID }));
        }

        [Fact]
        public async Task PullToRefreshShowsNewSweetsAndScrollingToTheEndLoadsTheNextPage()
        {
            var (_, bob) = await UsersAsync();
            // Twenty-five posts are more than the first page shows, so reaching "Page 1" needs the
            // next page to load.
            for (var i = 1; i <= 25; i++)
                Post(bob, 6, "Page " + i);

            Assert.Contains("\"Page 25\"", Open());
            Post(bob, 6, "Fresh");
            // The pull to refresh must pick up a sweet posted after the first load.
            Assert.Contains("\"Fresh\"", TestDevice.Run("refresh swipeContainer"));

            var screen = TestDevice.Run("scroll timelineRecyclerView", "scroll timelineRecyclerView");
            Assert.Contains("\"Page 1\"", screen);
            // After the next page has loaded, the end of the timeline also shows the welcome text.
            Assert.Contains("Welcome to SweetApp!", screen);
        }

        [Fact]
        public async Task PublicFilterHidesAndShowsPublicSweetsAndAnEmptyTimelineShowsItsCard()
        {
            var (me, bob) = await UsersAsync();
            // Blocking the seeded user "lili" keeps that user's sweets off Ann's timeline, so with
            // public sweets hidden nothing is left and the empty card shows.
            lock (Store) Store.Blocks.Add((me.User.ID, Store.FindUser("lili").Id));
            // Visibility 1 makes the sweet public, so only the public filter decides whether Ann
            // sees it.
            Post(bob, 6, "Public hello", 1);

            var screen = Open(false);
            Assert.Contains("filterPublicButton [selected]", screen);
            Assert.Contains("Public hello", screen);
            screen = TestDevice.Run("tap filterPublicButton");
            Assert.DoesNotContain("Public hello", screen);
            Assert.Contains("noContentCardView", screen);
            Assert.Contains("Public hello", TestDevice.Run("tap filterPublicButton"));
        }

        [Fact]
        public async Task CardContentOpensItsViewer()
        {
            var (_, bob) = await UsersAsync();
            Post(bob, 6, "Read me");
            PostPhoto(bob);
            Post(bob, 1, "sweetcat");
            PostLink(bob);
            Open();

            Assert.Contains("TextView_Content \"Read me\"", TestDevice.Run("tap Read me"));
            Assert.Contains("PhotoView_Image [image]", TestDevice.Run("back", "tap At the beach"));
            // Cards follow newest first, link 0 then GIF 1, so the GIF is tapped through its row
            // rather than by a text.
            Assert.Contains("GifImageView_Content [image]", TestDevice.Run("back", "tapin timelineRecyclerView 1 mainContentView"));
            // An external link is handed to the platform as a VIEW intent for its URL, and the
            // device reports it as waiting.
            Assert.Contains("-- waiting: Intent { act=android.intent.action.VIEW dat=" + LinkUrl, TestDevice.Run("back", "tap Welcome to SweetApp"));
        }

        [Fact]
        public async Task LongPressReportsBlocksOrDeletesOwnSweetsOnTheServer()
        {
            var (me, bob) = await UsersAsync();
            // Visibility 1 means public; reporting needs no friendship with the sender.
            var report = Post(bob, 6, "Report me", 1);
            Post(bob, 6, "Block me");
            var mine = Post(me, 6, "Delete me");
            Open(false);

            var screen = TestDevice.Run("longtap Report me");
            Assert.Contains("\"Report\"", screen);
            Assert.Contains("\"Block\"", screen);
            // In the long-press dialog the positive button reports, and the report is stored as
            // the pair of sweet id and reporter id.
            TestDevice.Run("button positive");
            Assert.Contains((report.Id, me.User.ID), Store.Reports);

            screen = TestDevice.Run("longtap Delete me");
            Assert.Contains("\"Delete\"", screen);
            Assert.DoesNotContain("\"Block\"", screen);
            // On one's own sweet the dialog offers deleting but not blocking; deleting removes the
            // card and flags the server's sweet as deleted.
            Assert.DoesNotContain("Delete me", TestDevice.Run("button positive"));
            Assert.True(mine.Deleted);

            // Here the negative button blocks Bob, which stores the pair of Ann and Bob and
            // removes Bob's card.
            Assert.DoesNotContain("Block me", TestDevice.Run("longtap Block me", "button negative"));
            Assert.Contains((me.User.ID, bob.User.ID), Store.Blocks);
        }

        [Fact]
        public async Task TheMarkOpensEvalWhereAGivenMarkShowsOnTheCard()
        {
            var (me, bob) = await UsersAsync();
            var sweet = Post(bob, 6, "Mark me");
            Open();

            Assert.StartsWith("== EvalActivity", TestDevice.Run("tapin timelineRecyclerView 0 myMarkLayout"));
            // The touch at 0, 50 on the notation view must give 75%, which the card and the
            // server's mark for Ann then both show.
            Assert.Contains("text_Progress \"75%\"", TestDevice.Run("touch View_NotationView 0 50"));
            Assert.Contains("myMarkTextView \"75%\"", Row(TestDevice.Run("tap Button_Ok"), 0));
            Assert.Equal(75, sweet.Marks[me.User.ID]);
        }

        [Fact]
        public async Task AnsweringASweetToMeGoesBackToItsSenderAndTheAnswersCountOpensTheDetails()
        {
            var (me, bob) = await UsersAsync();
            // Visibility 3 addresses the sweet only to its receiver, Ann.
            var sweet = Post(bob, 6, "Answer me", 3, me);
            Open();

            Assert.StartsWith("== NewSweetActivity", TestDevice.Run("tapin timelineRecyclerView 0 answersLayout"));
            // The answer goes back to its sender, the recipient locked.
            var screen = TestDevice.Run("type newsweet_text_edittext First answer", "tap ok_button");
            Assert.Contains("recipient_select_view [disabled]", screen);
            Assert.Contains("recipient_visibility_title \"Bob ", screen);
            Assert.DoesNotContain("recipient_dropdown", screen);
            // The answer is stored with the original sweet as its Parent, and the original card's
            // answer count rises to 1.
            Assert.Contains("answersTextView \"1\"", Row(TestDevice.Run("tap ok_button"), 0));
            Assert.Contains(Store.Sweets, a => a.Parent == sweet.Id && a.Sender == me.User.ID && a.Content == "First answer");

            screen = TestDevice.Run("tapin timelineRecyclerView 0 answersLayout");
            Assert.StartsWith("== SweetDetailsActivity", screen);
            Assert.Contains("First answer", screen);
            // Answering from the details screen leads back to the details screen, which then lists
            // the new answer.
            Assert.StartsWith("== NewSweetActivity", TestDevice.Run("tap Button_Answer"));
            screen = TestDevice.Run("type newsweet_text_edittext Second answer", "tap ok_button", "tap ok_button");
            Assert.StartsWith("== SweetDetailsActivity", screen);
            Assert.Contains("Second answer", screen);
        }

        [Fact]
        public async Task NotificationsListFromTheServerRefreshAndARowOpensItsSweetOrItsSender()
        {
            var (me, bob) = await UsersAsync();
            // A need-a-sweet from Bob gives the notification list its first row.
            lock (Store) Store.SetNeedASweet(OnServer(bob), DateTimeOffset.UtcNow);
            Open();
            Assert.Contains("needs a sweet", Row(TestDevice.Run("tap notifButton"), 0));

            // A sweet the timeline hasn't loaded.
            lock (Store) Store.Notify(me.User.ID, 5, bob.User.ID, Post(bob, 6, "Noted").Id);
            // The new notification points to a sweet the timeline has not loaded; refreshing puts
            // it on top and pushes the need-a-sweet row down to 1.
            var screen = TestDevice.Run("refresh contactsSwipeContainer");
            Assert.Contains("sent you a sweet", Row(screen, 0));
            Assert.Contains("needs a sweet", Row(screen, 1));
            // The sweet row opens that sweet's details, and the need-a-sweet row opens Bob's
            // profile.
            screen = TestDevice.Run("item recyclerView 0");
            Assert.StartsWith("== SweetDetailsActivity", screen);
            Assert.Contains("Noted", screen);
            Assert.Contains("name_textview \"Bob", TestDevice.Run("back", "item recyclerView 1"));
        }

        [Fact]
        public async Task ReadAllAndDeleteAllNotificationsAndTheDotsFollowUnreadOnes()
        {
            var (me, bob) = await UsersAsync();
            lock (Store) Store.Notify(me.User.ID, 5, bob.User.ID, Post(bob, 6, "Unread").Id);

            var screen = Open();
            Assert.Contains("notifDotView", screen);
            Assert.Contains("main_tab_timeline_button_dot", screen);
            // Reading all disables the button, and going back must clear both the bell's dot and
            // the timeline tab's dot.
            Assert.Contains("readAllButton [disabled]", TestDevice.Run("tap notifButton", "tap readAllButton"));
            screen = TestDevice.Run("back");
            Assert.DoesNotContain("notifDotView", screen);
            Assert.DoesNotContain("main_tab_timeline_button_dot", screen);

            // Deleting all leaves both the list and the manager's notifications empty.
            screen = TestDevice.Run("tap notifButton", "tap deleteAllButton");
            Assert.Contains("noContentView", screen);
            Assert.Empty(Manager.Notifications);
        }
    }
}
