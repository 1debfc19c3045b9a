using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using SweetApp.Api;
using SweetApp.Helpers;
using SweetApp.Model.Contents;
using SweetApp.Model.Sweets;
using SweetApp.Model.Users;
using TordaRix.Django;
using Xunit;

namespace SweetApp.Tests
{
    // Timeline JSON read through ApiClient and SweetConverter, and a sweet posted and read back, against a small
    // local HTTP responder (emojis, one timeline page, POST echoed back as created).
    public class SweetJsonTests
    {
        const string Me = "{'user':{'id':1,'first_name':'Ann','last_name':'Lee','email':'ann@x.org'},'sweet_level':1,'is_robot':false}";
        const string Bob = "{'user':{'id':2,'first_name':'Bob','last_name':'Ray'},'sweet_level':0,'is_robot':false}";
        const string Emojis = "{'count':2,'next':null,'previous':null,'results':[{'id':1,'name':'smile','pic':'http://e/1.png'},{'id':2,'name':'heart','pic':'http://e/2.png'}]}";
        static readonly string Page = ("{'count':7,'next':'http://s/api/users/me/timeline/?page=2','previous':null,'results':[" + string.Join(",",
            Item(1, 1, 1, "g1", "{'id':'g1'}"), Item(2, 2, 1, "7", "{'id':7,'image':'http://p/7.jpg'}"),
            Item(3, 3, 2, "http://l", "{'id':3,'url':'http://l','title':'L','description':'D','favicon':null,'image':null}"),
            Item(4, 4, 1, "2", null), Item(5, 5, 1, "9", "{'id':9,'content':'Q','author':'A','first_publi':'1900','categories':[1]}"),
            Item(6, 6, 3, "hi", "{'text':'hi'}", ",'receivers':[" + Me + "," + Bob + "]"), Item(7, 8, 1, "x", null)) + "]}").Replace('\'', '"');

        static string Item(int id, int type, int visibility, string content, string info, string more = "")
        {
            return $"{{'id':{id},'user_profile_applicant':{Bob},'date':'2024-05-0{id}T10:00:00+00:00','visibility':{visibility},'type':{type},"
                + $"'content':'{content}','global_mark':50.0,'my_mark':null,'nb_marks':2,'messages_number':{id}"
                + (info != null ? $",'additional_info':{info}" : "") + more + "}";
        }

        static readonly UserProfilePrivate MyProfile;

        static SweetJsonTests()
        {
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            var url = $"http://127.0.0.1:{((IPEndPoint)port.LocalEndpoint).Port}/";
            port.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            Task.Run(() => ServeAsync(listener));
            Environment.SetEnvironmentVariable("SWEETAPP_BASE_URL", url);
            TestDataFolder.Ensure();
            App.Init();
            MyProfile = JsonConvert.DeserializeObject<UserProfilePrivate>(Me.Replace('\'', '"'));
            CurrentUserManager.Instance.CurrentUser = MyProfile;
        }

        static async Task ServeAsync(HttpListener listener)
        {
            while (true)
            {
                var context = await listener.GetContextAsync();
                var request = context.Request;
                string body = request.HttpMethod == "POST" ? new StreamReader(request.InputStream).ReadToEnd()
                    : request.Url.AbsolutePath == "/api/statics/emoji/" ? Emojis.Replace('\'', '"')
                    : request.Url.AbsolutePath == "/api/users/me/timeline/" ? Page : null;
                context.Response.StatusCode = body == null ? 404 : request.HttpMethod == "POST" ? 201 : 200;
                var bytes = Encoding.UTF8.GetBytes(body ?? "");
                await context.Response.OutputStream.WriteAsync(bytes);
                context.Response.Close();
            }
        }

        [Fact]
        public async Task TimelinePageGivesEveryContentTypeAndDropsUnknownType()
        {
            await CurrentUserManager.Instance.UpdateEmojisAsync();
            using (var client = new ApiClient(null))
            {
                var page = await client.GetTimelineAsync();

                Assert.Equal(7, page.TotalCount);
                Assert.Equal(2, page.GetNextPageIndex());
                Assert.All(page.Items, s => Assert.IsType<SweetParent>(s));
                Assert.Equal(new[] { SweetType.Gif, SweetType.Photo, SweetType.Link, SweetType.Emoji, SweetType.Quote, SweetType.Text },
                    page.Items.Select(s => s.Type));
                Assert.Equal("g1", ((ContentGif)page.Items[0].Content).Id);
                Assert.Equal("http://p/7.jpg", ((ContentPhoto)page.Items[1].Content).ImageURL);
                Assert.Equal("L", ((ContentLink)page.Items[2].Content).Title);
                Assert.Equal("heart", ((ContentEmoji)page.Items[3].Content).Name);
                Assert.Equal("A", ((ContentQuote)page.Items[4].Content).Author);
                var text = page.Items[5];
                Assert.Equal("hi", text.Content.GetContent());
                Assert.Equal(SweetVisibility.Private, text.Visibility);
                Assert.Same(MyProfile, text.Receivers[0]);
                Assert.Equal(new[] { 1, 2 }, text.ReceiverIds);
                Assert.Equal(6, text.MessagesNumber);
                Assert.Equal("Bob Ray", text.Applicant.FullName);
            }
        }

        [Fact]
        public async Task PostedSweetReadsBackTheSame()
        {
            var quote = new ContentQuote { Id = 9, Content = "Q", Author = "A", CategoriesIds = new[] { 1, 2 } };
            var sweet = SweetHelper.NewQuote(quote);
            sweet.Visibility = SweetVisibility.Private;
            sweet.Receivers = new UserProfilePublicGroup(JsonConvert.DeserializeObject<UserProfilePublic>(Bob.Replace('\'', '"')));
            sweet.Annotation = "for you";
            using (var client = new ApiClient(null))
            {
                var back = await client.PostSweetAsync(sweet);

                Assert.IsNotType<SweetParent>(back);
                Assert.Equal(SweetType.Quote, back.Type);
                Assert.True(quote.Equals(back.Content));
                Assert.Equal(new[] { 1, 2 }, ((ContentQuote)back.Content).CategoriesIds);
                Assert.Equal(SweetVisibility.Private, back.Visibility);
                Assert.Equal(new[] { 2 }, back.ReceiverIds);
                Assert.Equal(MyProfile, back.Applicant);
                Assert.Equal(sweet.DateOffset, back.DateOffset);
                Assert.Equal("for you", back.Annotation);
            }
        }
    }
}
