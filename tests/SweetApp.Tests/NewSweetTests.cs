/*
 * Drives the new-sweet flow on the device and checks what the server stored. StartAsync makes a
 * logged-in user with two friends and starts the app. Each test then walks the type picker, an
 * editor and the recipient step through TestDevice commands. Results are read back through Sent,
 * which filters Store.Sweets by sender. The picker rows used are 0 text, 1 photo, 2 GIF, 3 quote,
 * 4 emoji and 5 link, stored as types 6, 2, 1, 5, 4 and 3. Visibilities 1, 2 and 3 are Public,
 * Friends and chosen receivers.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using SweetApp.Model.Users;
using SweetItem = SweetServer.SweetItem;
using Xunit;
using static SweetApp.Tests.TestServer;

namespace SweetApp.Tests
{
    // Issue 8: the new-sweet screens (type picker, each editor, recipients, boost, sharing into the app; answers:
    // TimelineTests), through the device.
    public class NewSweetTests
    {
        static int Id(UserProfilePublic user) => user.User.ID;

        /// <summary>Two friends of a fresh user, then that user logged in, past the first loop, the app started on the timeline.</summary>
        static async Task<(UserProfilePrivate Me, UserProfilePrivate Bob, UserProfilePrivate Cat)> StartAsync()
        {
            // The last names are what the recipient step shows, so tests can tap "Cat Chosen" and
            // look for "Bob Boost".
            var bob = await NewUserAsync("Bob", "Boost");
            var cat = await NewUserAsync("Cat", "Chosen");
            var me = await MainUserAsync("Ann", bob, cat);
            TestDevice.Start();
            return (me, bob, cat);
        }

        /// <summary>The sweets the user sent, newest last.</summary>
        static SweetItem[] Sent(UserProfilePublic user)
        {
            // The read is done under the Store lock. ToArray takes the matches before the lock is
            // released, so sweets added later do not appear in the returned array.
            lock (Store)
                return Store.Sweets.Where(s => s.Sender == Id(user)).ToArray();
        }

        /// <summary>A JPEG header of 800x600 (the stand-in reads no pixels).</summary>
        static string Jpeg()
        {
            // Each call writes a new file in the temp folder, so every pick or share gets a path
            // of its own.
            var path = Path.Combine(Path.GetTempPath(), $"newsweet-{Guid.NewGuid():N}.jpg");
            File.WriteAllBytes(path, new byte[] { 0xFF, 0xD8, 0xFF, 0xC0, 0, 17, 8, 2, 0x58, 3, 0x20, 3, 1, 0x22, 0, 2, 0x11, 1, 3, 0x11, 1, 0xFF, 0xD9 });
            return path;
        }

        [Fact]
        public async Task TabButtonOpensThePickerAndTextGoesPublicThenShowsOnTheTimeline()
        {
            var (me, _, _) = await StartAsync();

            // The picker opens as NewSweetActivity and must list all six types.
            var screen = TestDevice.Run("tap main_tab_new_sweet_button");
            Assert.StartsWith("== NewSweetActivity", screen);
            foreach (var type in new[] { "Text", "Photo", "GIF", "Quote", "Emoji", "Link" })
                Assert.Contains($"TitleTextView \"{type}\"", screen);
            // Row 0 opens the text editor. Its OK moves to the recipient step, which shows Public
            // when nothing is chosen.
            screen = TestDevice.Run("item RecyclerView 0", "type newsweet_text_edittext Hello all", "tap ok_button");
            Assert.Contains("recipient_visibility_title \"Public\"", screen);
            // The second OK posts the sweet and returns to MainActivity.
            screen = TestDevice.Run("tap ok_button");

            Assert.StartsWith("== MainActivity", screen);
            Assert.Contains("success_view_textview", screen);
            Assert.Contains("timeline_text_content_textview \"Hello all\"", TestDevice.Row(screen, 0)); // the timeline reloaded
            var sweet = Sent(me).Single();
            // Type 6 is text and visibility 1 is the Public default.
            Assert.Equal((6, "Hello all", 1), (sweet.Type, sweet.Content, sweet.Visibility));
        }

        [Fact]
        public async Task EmojiFromTheServerGridGoesToFriendsOnly()
        {
            var (me, _, _) = await StartAsync();

            // Row 4 opens the emoji grid, where item 2 is picked. Recipient row 1 is Friends.
            var screen = TestDevice.Run("tap main_tab_new_sweet_button", "item RecyclerView 4", "item EmojiGridView 2",
                "tap recipient_select_view", "item ChooseRecipientRecyclerView 1", "tap OkButton");
            // Each seeded emoji is one bare image line, so the count of those lines must equal the
            // seeded count.
            Assert.Equal(Store.Seeded("emojis").Count, screen.Split('\n').Count(l => l.Trim() == "ImageView [image]"));
            Assert.Contains("recipient_visibility_title \"Friends\"", screen);
            TestDevice.Run("tap ok_button");

            var sweet = Sent(me).Single();
            // Grid position 2 is sent as content "3". Type 4 is emoji and visibility 2 is Friends.
            Assert.Equal((4, "3", 2), (sweet.Type, sweet.Content, sweet.Visibility));
        }

        [Fact]
        public async Task GifSearchedPreviewedThenPostedToAChosenFriend()
        {
            var (me, _, cat) = await StartAsync();

            var screen = TestDevice.Run("tap main_tab_new_sweet_button", "item RecyclerView 2", "type newgif_fragment_edittext cat", "enter newgif_fragment_edittext");
            // Splitting on the item marker gives one more piece than there are matches, so 2 means
            // two GIFs were found for "cat".
            Assert.Equal(2, screen.Split("newgif_fragment_item_imageview [image]").Length - 1);
            // Item 1 is picked, and OK shows its preview with a Previous button to return to the
            // search.
            screen = TestDevice.Run("item newgif_fragment_recyclerview 1", "tap ok_button");
            Assert.Contains("newgif_fragment_imageview [image]", screen);
            Assert.Contains("cancel_button \"Previous\"", screen);
            // Tapping by text picks the friend by the full name shown.
            screen = TestDevice.Run("tap recipient_select_view", "tap Cat Chosen", "tap OkButton");
            Assert.Contains("recipient_visibility_title \"Cat Chosen\"", screen);
            TestDevice.Run("tap ok_button");

            var sweet = Sent(me).Single();
            // Visibility 3 means the sweet goes only to the listed receivers, here cat alone.
            Assert.Equal((1, "thankyou", 3), (sweet.Type, sweet.Content, sweet.Visibility));
            Assert.Equal(new[] { Id(cat) }, sweet.Receivers);
        }

        [Fact]
        public async Task PhotoFromTheCameraJoinsTheGalleryAndIsPostedCropped()
        {
            var (me, _, _) = await StartAsync();

            // Row 0 of the photo grid is the camera entry, which starts an IMAGE_CAPTURE request.
            var screen = TestDevice.Run("tap main_tab_new_sweet_button", "item RecyclerView 1", "item new_photo_recyclerview 0");
            Assert.Contains("IMAGE_CAPTURE", screen);
            // pick answers the capture request with the JPEG. The first OK leaves the editor and
            // the second posts.
            screen = TestDevice.Run("pick " + Jpeg(), "type photo_annotation_edittext Sunny", "tap ok_button", "tap ok_button");
            Assert.StartsWith("== MainActivity", screen);
            var sweet = Sent(me).Single();
            Assert.Equal((2, "Sunny"), (sweet.Type, sweet.Annotation));
            lock (Store)
                Assert.True(Store.Files.ContainsKey(Store.Photos[int.Parse(sweet.Content)]));

            // The photo taken is now the first of the phone's pictures.
            screen = TestDevice.Run("tap main_tab_new_sweet_button", "item RecyclerView 1");
            Assert.Contains("newphoto_fragment_imageview [image]", screen);
        }

        [Fact]
        public async Task QuoteFoundByCategoryIsPostedAndAnEmptySearchHidesOk()
        {
            var (me, _, _) = await StartAsync();

            var screen = TestDevice.Run("tap main_tab_new_sweet_button", "item RecyclerView 3", "type new_quote_edittext courage", "enter new_quote_edittext");
            Assert.Contains("Courage is grace under pressure.", screen);
            Assert.Contains("Walt Whitman", screen);
            Assert.DoesNotContain("Gandhi", screen);
            // A new search that finds nothing drops the selection with its OK button.
            screen = TestDevice.Run("item new_quote_recyclerview 0", "type new_quote_edittext zzz", "enter new_quote_edittext");
            Assert.Contains("No quote found.", screen);
            // With no selection left, the OK button is gone from the screen.
            Assert.DoesNotContain("ok_button", screen);

            // The search is repeated and item 1 is picked; its author shows on the preview before
            // posting.
            screen = TestDevice.Run("type new_quote_edittext courage", "enter new_quote_edittext", "item new_quote_recyclerview 1", "tap ok_button");
            Assert.Contains("new_quote_content_author_textview \"Walt Whitman\"", screen);
            TestDevice.Run("tap ok_button");
            // Type 5 is quote, and the content "5" is what item 1 of the search stored.
            Assert.Equal((5, "5"), (Sent(me).Single().Type, Sent(me).Single().Content));
        }

        [Fact]
        public async Task LinkIsReadByTheServerThenPosted()
        {
            var (me, _, _) = await StartAsync();
            // The page is served by the test server, so the app and the server can both read its
            // title and image.
            var url = Server.Url + "pages/welcome";

            var screen = TestDevice.Run("tap main_tab_new_sweet_button", "item RecyclerView 5", "type newsweet_link_search_edittext " + url, "enter newsweet_link_search_edittext");
            Assert.Contains("newsweet_link_content_imageview [image]", screen);
            Assert.Contains("newsweet_link_content_textview \"Welcome to SweetApp\"", screen);
            // The first OK leaves the link editor and the second posts.
            TestDevice.Run("tap ok_button", "tap ok_button");

            var sweet = Sent(me).Single();
            // The server kept the page title it read in the sweet's Link data, next to the URL.
            Assert.Equal((3, url, "Welcome to SweetApp"), (sweet.Type, sweet.Content, (string)sweet.Link["title"]));
        }

        [Fact]
        public async Task BackStepsBackThenCancelCloses()
        {
            var (me, _, _) = await StartAsync();

            // Back from the recipient step returns to the editor, whose cancel button now reads
            // Cancel.
            var screen = TestDevice.Run("tap main_tab_new_sweet_button", "item RecyclerView 0", "type newsweet_text_edittext Draft", "tap ok_button", "back");
            Assert.DoesNotContain("new_sweet_recipient_layout", screen);
            Assert.Contains("cancel_button \"Cancel\"", screen);
            // A second back returns to the picker, and its CancelButton closes the flow.
            Assert.Contains("TitleText \"New sweet\"", TestDevice.Run("back"));
            Assert.StartsWith("== MainActivity", TestDevice.Run("tap CancelButton"));
            // Nothing was posted along the way.
            Assert.Empty(Sent(me));
        }

        [Fact]
        public async Task BoostFromAFriendsProfileIsSentToThatFriendOnly()
        {
            var (me, bob, _) = await StartAsync();

            // The send button on a friend's profile opens the picker with that friend's name at
            // the top.
            var screen = TestDevice.Run("tap main_tab_friends_button", "tap Bob Boost", "tap send_sweet_button");
            Assert.Contains("ComplextNameText \"Bob Boost\"", screen);
            screen = TestDevice.Run("item RecyclerView 4", "item EmojiGridView 0");
            // The recipient selector is disabled, so the boost cannot be sent to anyone else.
            Assert.Contains("recipient_select_view [disabled]", screen);
            Assert.Contains("recipient_visibility_title \"Bob Boost\"", screen);
            TestDevice.Run("tap ok_button");

            var sweet = Sent(me).Single();
            Assert.Equal((4, 3), (sweet.Type, sweet.Visibility));
            // Visibility 3 with bob as the only receiver.
            Assert.Equal(new[] { Id(bob) }, sweet.Receivers);
        }

        [Fact]
        public async Task SharedTextLinkAndImageOpenTheirEditorFilled()
        {
            var (me, _, _) = await StartAsync();

            // Each opens at the recipient step and waits for the user's OK.
            var screen = TestDevice.Run("share text/plain Shared words");
            Assert.Contains("newsweet_text_edittext \"Shared words\"", screen);
            Assert.Contains("ok_button \"Next\"", screen);
            // Nothing is sent until OK is tapped.
            Assert.Empty(Sent(me));
            TestDevice.Run("tap ok_button");
            Assert.Equal("Shared words", Sent(me).Single().Content);

            // Shared text that is a URL opens the link editor rather than the text editor.
            screen = TestDevice.Run("share text/plain " + Server.Url + "pages/welcome");
            Assert.Contains("newsweet_link_content_textview \"Welcome to SweetApp\"", screen);
            // Back leaves the link editor before the image is shared. So only the text and the
            // photo are posted, as types 6 then 2.
            screen = TestDevice.Run("back", "share image/jpeg " + Jpeg());
            Assert.Contains("setting_title_text \"Photo\"", screen);
            Assert.Contains("image_view [image]", screen);
            TestDevice.Run("tap ok_button");
            Assert.Equal(new[] { 6, 2 }, Sent(me).Select(s => s.Type));
        }
    }
}
