/*
 * Feeds a hand-built timeline page through Newtonsoft.Json into the app's Django result set of
 * sweets and checks how each item is read. Page builds seven items with Item: one for each content
 * type the app reads, plus one with a type it does not know. Receivers on the text item are
 * checked against the current user object. The emoji item carries no extra data, so its name comes
 * from the emoji list the test loads from the server first. A second test reads the version status
 * from both a quoted and an unquoted value.
 */
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using SweetApp.Model.Config;
using SweetApp.Model.Contents;
using SweetApp.Model.Sweets;
using SweetApp.Model.Users;
using TordaRix.Django;
using Xunit;
using static SweetApp.Tests.TestServer;

namespace SweetApp.Tests
{
    // Timeline JSON read through SweetConverter (with the server's emojis).
    public class SweetJsonTests
    {
        /// <summary>
        /// Written with single quotes, which Page turns into double quotes along with the rest of
        /// the text.
        /// </summary>
        const string Bob = "{'user':{'id':2,'first_name':'Bob','last_name':'Ray'},'sweet_level':0,'is_robot':false}";

        static string Page(UserProfilePrivate me)
        {
            var mine = $"{{'user':{{'id':{me.User.ID},'first_name':'Ann','last_name':'Lee'}},'sweet_level':1,'is_robot':false}}";
            // The next link ends in page=2, which GetNextPageIndex is expected to give back as 2.
            return ("{'count':7,'next':'http://s/api/users/me/timeline/?page=2','previous':null,'results':[" + string.Join(",",
                Item(1, 1, 1, "g1", "{'id':'g1'}"), Item(2, 2, 1, "7", "{'id':7,'image':'http://p/7.jpg'}"),
                Item(3, 3, 2, "http://l", "{'id':3,'url':'http://l','title':'L','description':'D','favicon':null,'image':null}"),
                Item(4, 4, 1, "2", null), Item(5, 5, 1, "9", "{'id':9,'content':'Q','author':'A','first_publi':'1900','categories':[1]}"),
                Item(6, 6, 3, "hi", "{'text':'hi'}", ",'receivers':[" + mine + "," + Bob + "]"), Item(7, 8, 1, "x", null)) + "]}").Replace('\'', '"');
        }

        /// <summary>
        /// Arguments become id, type, visibility, content, additional_info (left out when null) and
        /// extra raw JSON; messages_number is set to id, so the text item with id 6 reports 6.
        /// </summary>
        static string Item(int id, int type, int visibility, string content, string info, string more = "")
        {
            return $"{{'id':{id},'user_profile_applicant':{Bob},'date':'2024-05-0{id}T10:00:00+00:00','visibility':{visibility},'type':{type},"
                + $"'content':'{content}','global_mark':50.0,'my_mark':null,'nb_marks':2,'messages_number':{id}"
                + (info != null ? $",'additional_info':{info}" : "") + more + "}";
        }

        [Fact]
        public async Task TimelinePageGivesEveryContentTypeAndRejectsUnknownType()
        {
            var me = await NewUserAsync();
            await Manager.UpdateEmojisAsync();

            // Must come after UpdateEmojisAsync: the emoji item carries only the id "2", and its
            // name is taken from the emoji list already loaded.
            var page = JsonConvert.DeserializeObject<DjangoResultSet<SweetParent>>(Page(me));

            Assert.Equal(7, page.TotalCount);
            Assert.Equal(2, page.GetNextPageIndex());
            // The seventh item has type 8, which no content type matches, so it is read as null
            // while TotalCount stays 7.
            Assert.Null(page.Items[6]);
            Assert.Equal(new[] { SweetType.Gif, SweetType.Photo, SweetType.Link, SweetType.Emoji, SweetType.Quote, SweetType.Text },
                page.Items.Take(6).Select(s => s.Type));
            Assert.Equal("g1", ((ContentGif)page.Items[0].Content).Id);
            Assert.Equal("http://p/7.jpg", ((ContentPhoto)page.Items[1].Content).ImageURL);
            Assert.Equal("L", ((ContentLink)page.Items[2].Content).Title);
            Assert.Equal("heart", ((ContentEmoji)page.Items[3].Content).Name);
            Assert.Equal("A", ((ContentQuote)page.Items[4].Content).Author);
            var text = page.Items[5];
            Assert.Equal("hi", text.Content.GetContent());
            Assert.Equal(SweetVisibility.Private, text.Visibility);
            // The first receiver is the current user's own object, matched by id, and not a copy
            // made from the JSON.
            Assert.Same(me, text.Receivers[0]);
            Assert.Equal(new[] { me.User.ID, 2 }, text.ReceiverIds);
            Assert.Equal(6, text.MessagesNumber);
            Assert.Equal("Bob Ray", text.Applicant.FullName);
        }

        [Fact]
        public void VersionStatusReadsFromAStringOrANumber()
        {
            // "'0'" is a quoted zero and "0" a bare number, and both must give OK; "'-1'" gives
            // Acceptable.
            Assert.Equal(new[] { VersionStatus.OK, VersionStatus.OK, VersionStatus.Acceptable },
                new[] { "'0'", "0", "'-1'" }.Select(s => JsonConvert.DeserializeObject<VersionStatusObject>("{'status':" + s + "}").Status));
        }
    }
}
