/*
 * Wraps the sweet app's REST backend. It builds relative endpoint paths from format constants,
 * serializes request bodies with Newtonsoft.Json, and hands transport to the inherited _client and
 * GetPagedResultSetAsync helpers. List calls send a "limit" query value and a 1-based page index.
 * Each GetAll method asks for a single page of up to 1000 items and only writes a console line
 * when more exist. Write calls build their body inside a using block, so it is disposed when the
 * awaited request finishes, and they pass the HTTP status codes that request must return.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using TordaRix.Django;
using Newtonsoft.Json;
using SweetApp.Model.Config;
using SweetApp.Model.Contents;
using SweetApp.Model.Notifications;
using SweetApp.Model.Sweets;
using SweetApp.Model.Users;

namespace SweetApp.Api
{
    /// <summary>
    /// Builds on the Django client with UserProfilePrivate as its type argument. UsersRequestFormat
    /// and UserMeRequestFormat are inherited rather than declared here.
    /// </summary>
    public class ApiClient : DjangoApiClient<UserProfilePrivate>
    {
        // Endpoints
        #region Endpoints

        private const int CurrentApiVersion = 2;
        /// <summary>
        /// In these paths, {0} takes a sweet or user id, or a sub-path such as "mine" or "emoji".
        /// ConnectRequestFormat also takes an action in {1}. UserTimelineRequest and
        /// CheckApiVersionRequestFormat are still format strings despite their names.
        /// </summary>
        protected const string TimelineRequest = "users/me/timeline/";
        protected const string TimelineRequestFormat = "users/me/timeline/{0}/";
        protected const string TimelineNoteRequestFormat = "users/me/timeline/{0}/note/";
        protected const string TimelineReportRequestFormat = "users/me/timeline/{0}/report/";
        protected const string TimelineAnswersRequestFormat = "users/me/timeline/{0}/answers/";
        protected const string TimelineDeleteRequestFormat = "users/me/timeline/{0}/delete/";
        protected const string StaticsRequestFormat = "statics/{0}/";
        protected const string ScrapRequest = "statics/url/scrap/";
        protected const string MySweetsRequestFormat = "users/me/sweets/{0}/";
        protected const string ConnectRequestFormat = "users/{0}/connect/{1}/";
        protected const string BlockRequestFormat = "users/{0}/block/";
        protected const string UnblockRequestFormat = "users/{0}/unblock/";
        protected const string UserTimelineRequest = "users/{0}/timeline/";
		protected const string FCMRequest = "device/fcm/";
        protected const string APNSRequest = "device/apns/";
        protected const string LiliTimelineRequest = "users/lili/timeline/";
        protected const string CheckApiVersionRequestFormat = "config/check_api_version/?version={0}";

        #endregion

        /// <summary>
        /// The root URI comes from configuration and the header from the caller. Nothing here swaps
        /// the header later, so an instance keeps the credentials it was built with.
        /// </summary>
        public ApiClient(AuthenticationHeaderValue authenticationHeader)
            : base(Config.Api.RootUri, authenticationHeader)
        {
        }

		public Task<DjangoResultSet<SweetParent>> GetUserTimelineAsync(int userId, int pageIndex = 1)
		{
			var parameters = new Dictionary<string, string>
			{
				{"limit", "30"}
			};

			// With the "D" format, userId 15 becomes "users/15/timeline/". The page holds 30 items
			// by way of the limit parameter.
			var request = string.Format(UserTimelineRequest, userId.ToString("D"));
			return GetPagedResultSetAsync<SweetParent>(request, pageIndex, parameters);
		}
	
        public async Task ResetPasswordAsync(string email)
        {
            var parameters = new Dictionary<string, object>
            {
                {"email", email}
            };
            // The dictionary serializes to a one-field JSON object such as {"email":"..."}. The
            // call only checks for a 200 status and returns nothing to the caller.
            var request = JsonConvert.SerializeObject(parameters);
            using (var content = new StringContent(request, Encoding.UTF8, "application/json"))
            {
                await _client.PostRequestAsync(string.Format(UsersRequestFormat, "reset_password"), content, HttpStatusCode.OK);
            }
        }

        public Task<DjangoResultSet<UserProfilePublic>> GetPagedUsersAsync(string query, int pageIndex)
        {
            var parameters = new Dictionary<string, string>
            {
                {"limit", "50"},
                {"query", query}
            };
            // The inherited format is filled with "search", and the query text travels beside
            // limit=50 as a query parameter.
            return GetPagedResultSetAsync<UserProfilePublic>(string.Format(UsersRequestFormat, "search"), pageIndex, parameters);
        }

		public async Task PostAskConnectAsync(int userId)
		{
			// The four connect calls share ConnectRequestFormat and differ only in the action
			// word. "send" and "delete" are used here, and "allow" or "deny" in
			// PostAnswerConnectAsync.
			var request = string.Format(ConnectRequestFormat, userId.ToString("D"), "send");
			await _client.PostRequestAsync(request, null, HttpStatusCode.OK);
		}

		public async Task PostDeleteConnectAsync(int userId)
		{
			var request = string.Format(ConnectRequestFormat, userId.ToString("D"), "delete");
			await _client.PostRequestAsync(request, null, HttpStatusCode.OK);
		}

		public async Task PostAnswerConnectAsync(int userId, bool ok)
		{
			// The boolean picks the action, so userId 7 with ok true posts to
			// "users/7/connect/allow/". Like the other id-only actions, it sends a null body and
			// expects 200.
			var request = string.Format(ConnectRequestFormat, userId.ToString("D"), ok ? "allow" : "deny");
			await _client.PostRequestAsync(request, null, HttpStatusCode.OK);
		}

		public async Task PostBlockAsync(int userId)
		{
			// Block and unblock are separate endpoints, not one toggled by a flag, so each needs
			// its own call.
			var request = string.Format(BlockRequestFormat, userId.ToString("D"));
			await _client.PostRequestAsync(request, null, HttpStatusCode.OK);
		}

		public async Task PostUnblockAsync(int userId)
		{
			var request = string.Format(UnblockRequestFormat, userId.ToString("D"));
			await _client.PostRequestAsync(request, null, HttpStatusCode.OK);
		}
		public async Task PatchNewPassword(string oldPassword, string newPassword)
		{
			var parameters = new Dictionary<string, object>
			{
				{"old_password", oldPassword},
				{"new_password", newPassword}
			};
			var request = JsonConvert.SerializeObject(parameters);
			using (var content = new StringContent(request, Encoding.UTF8, "application/json"))
			{
				// Unlike the other writes this uses PATCH, and both passwords go in the JSON body
				// under old_password and new_password.
				await _client.PatchRequestAsync(string.Format(UserMeRequestFormat, "change_password"), content, HttpStatusCode.OK);
			}
		}

		/// <summary>
		/// The `new` modifier hides the inherited PostPhotoAsync of the same name. This overload
		/// fixes its first argument to "photo" and returns the updated private profile.
		/// </summary>
		public new async Task<UserProfilePrivate> PostPhotoAsync(byte[] imageData)
		{
			return await base.PostPhotoAsync("photo", imageData);
		}

		public async Task PostNASAsync(bool needASweet)
		{
			// The values are typed as object so the flag stays a JSON boolean, for example
			// {"need_a_sweet":true}, and does not become a string.
			var parameters = new Dictionary<string, object>
            {
                {"need_a_sweet", needASweet}
            };
			var request = JsonConvert.SerializeObject(parameters);
			using (var content = new StringContent(request, Encoding.UTF8, "application/json"))
			{
				await _client.PostRequestAsync(string.Format(UserMeRequestFormat, "needsweet"), content, HttpStatusCode.OK);
			}
		}
	
	    //Fait un GET sur vers l'URL "me/friends", pour obtenir l'ensemble des amis
        public async Task<UserProfilePublic[]> GetAllFriendsAsync()
        {
            var request = string.Format(UserMeRequestFormat, "friends");
            var parameters = new Dictionary<string, string>
            {
                {"limit", "1000"}
            };

            // One page of up to 1000 is requested. If TotalCount is higher, the extra friends are
            // left out and only a console message reports it, so callers see no error.
            var friendsSet = await GetPagedResultSetAsync<UserProfilePublic>(request, 1, parameters);
            if (friendsSet.TotalCount > 1000)
            {
                Console.WriteLine("Not all Friends returned, max is 1000");
            }

            return friendsSet.Items;
        }

        public async Task<UserProfilePublic[]> GetAllBlockedUsersAsync()
        {
            var request = string.Format(UserMeRequestFormat, "blocked_users");
            var parameters = new Dictionary<string, string>
            {
                {"limit", "1000"}
            };

            // This uses the same single-page, 1000-item pattern as the friends list, aimed at the
            // blocked_users path.
            var friendsSet = await GetPagedResultSetAsync<UserProfilePublic>(request, 1, parameters);
            if (friendsSet.TotalCount > 1000)
            {
                Console.WriteLine("Not all Friends returned, max is 1000");
            }

            return friendsSet.Items;
        }


		//Fait un GET sur vers l'URL "me/friends/nas", pour avoir les amis Needasweet
		public async Task<UserProfilePublic[]> GetAllFriendsNASAsync()
		{
			// The sub-path "friends/nas" is dropped into UserMeRequestFormat whole, slash
			// included.
			var request = string.Format(UserMeRequestFormat, "friends/nas");
			var parameters = new Dictionary<string, string>
            {
                {"limit", "1000"}
            };

			var friendsSet = await GetPagedResultSetAsync<UserProfilePublic>(request, 1, parameters);
			if (friendsSet.TotalCount > 1000)
			{
				Console.WriteLine("Not all Friends NAS returned, max is 1000");
			}

			return friendsSet.Items;
		}

		//get my sweets
		public Task<DjangoResultSet<SweetParent>> GetMySweetsMine(int pageIndex = 1)
		{
			var parameters = new Dictionary<string, string>
			{
				{"limit", "30"}
			};

			// "mine" and "inbox" choose between the two lists under users/me/sweets/. Both page 30
			// at a time.
			var request = string.Format(MySweetsRequestFormat, "mine");
			return GetPagedResultSetAsync<SweetParent>(request, pageIndex, parameters);
		}

		//get my inbox sweets
		public Task<DjangoResultSet<SweetParent>> GetMySweetsInbox(int pageIndex = 1)
		{
			var parameters = new Dictionary<string, string>
			{
				{"limit", "30"}
			};

			var request = string.Format(MySweetsRequestFormat, "inbox");
			return GetPagedResultSetAsync<SweetParent>(request, pageIndex, parameters);
		}
	
	    public async Task<UserProfileRelationship[]> GetAllConnectionsReceivedAsync()
        {
            var request = string.Format(UserMeRequestFormat, "connection_requests");
            var parameters = new Dictionary<string, string>
            {
                {"limit", "1000"}
            };

            // This returns relationship records rather than public profiles. The truncation check
            // relies on TotalCount, as the friends list does.
            var connectionsSet = await GetPagedResultSetAsync<UserProfileRelationship>(request, 1, parameters);
            if (connectionsSet.TotalCount > 1000)
            {
                Console.WriteLine("Not all Connections returned, max is 1000");
            }

            return connectionsSet.Items;
        }

        public async Task<UserProfileRelationship[]> GetAllConnectionsSentAsync()
        {
            var request = string.Format(UserMeRequestFormat, "connection_sent");
            var parameters = new Dictionary<string, string>
            {
                {"limit", "1000"}
            };

            var connectionsSet = await GetPagedResultSetAsync<UserProfileRelationship>(request, 1, parameters);
            if (connectionsSet.TotalCount > 1000)
            {
                Console.WriteLine("Not all ConnectionsSent returned, max is 1000");
            }

            return connectionsSet.Items;
        }

        //Fait un GET sur vers l'URL "/notifications", pour obtenir les dernières Notifications
        public async Task<Notification[]> GetAllNewNotificationsAsync()
        {
            var parameters = new Dictionary<string, string>
            {
                {"limit", "1000"}
            };

            var request = string.Format(UserMeRequestFormat, "notifications");
            // Unlike the other GetAll methods, the check here uses HasNextPage instead of
            // comparing TotalCount with 1000.
            var notificationsSet = await GetPagedResultSetAsync<Notification>(request, 1, parameters);
            if (notificationsSet.HasNextPage())
            {
                Console.WriteLine("Not all Notifications returned, max is 1000");
            }

            return notificationsSet.Items;
        }

        //Fait un PUT sur vers l'URL "/notifications/acked", pour acquitter les notifications
        public async Task AckNotificationsAsync(DateTimeOffset date)
        {
            var parameters = new Dictionary<string, object>
            {
                {"date", date.ToString("O")}
            };
            var request = JsonConvert.SerializeObject(parameters);
            using (var content = new StringContent(request, Encoding.UTF8, "application/json"))
            {
                var req = string.Format(UserMeRequestFormat, "notifications/acked");
                // This uses PUT, where the other writes to users/me use POST or PATCH.
                await _client.PutRequestAsync(req, content, HttpStatusCode.OK);
            }
        }

        //Fait un GET sur vers l'URL "/me/timeline", pour obtenir les dernières Sweets Parents
        public Task<DjangoResultSet<SweetParent>> GetTimelineAsync(bool hidePublic = false, int? lastSweetID = null, int pageIndex = 1, SweetType? type = null)
        {
            var parameters = new Dictionary<string, string>();
            // Each filter is added only when set, so an all-default call sends no filters. For
            // example, hidePublic true with lastSweetID 57 sends hide_public=true and
            // lastitem_id=57.
            if (hidePublic) parameters.Add("hide_public", "true");
            if (type != null) parameters.Add("type", type.Value.ToString());
            if (lastSweetID != null) parameters.Add("lastitem_id", lastSweetID.Value.ToString());

            // No "limit" entry is added here. Instead the page size goes in as the fourth argument
            // from Constants.TimelinePageSize.
            return GetPagedResultSetAsync<SweetParent>(TimelineRequest, pageIndex, parameters, Constants.TimelinePageSize);
        }

		//Fait une requete sur le serveur pour récupérer le sweetParent d'id sweetId
		public Task<SweetParent> GetSweetParent(int sweetId)
		{
			var request = string.Format(TimelineRequestFormat, sweetId);

			// The id is formatted without "D", so sweet 12 gives "users/me/timeline/12/". The
			// inner GET is called directly, not through the paged helper.
			return _client.GetRequestAsync<SweetParent>(request, true);
		}

        //Fait un GET sur l'API pour obtenir les Sweets de réponse du Sweet parent d'ID spécifié
        public Task<DjangoResultSet<Sweet>> GetSweetAnswers(int sweetId, int pageIndex = 1)
        {
            var request = string.Format(TimelineAnswersRequestFormat, sweetId);
            // No parameters are passed, so the page size is whatever the paged helper uses by
            // default.
            return GetPagedResultSetAsync<Sweet>(request, pageIndex);
        }
		
        //Fait un POST sur L'API pour envoyer une sweet sur la timeline
        public async Task<Sweet> PostSweetAsync(Sweet sweet)
        {
            // Top-level sweets and answers share the private PostSweetAsync. Only the target path
            // differs.
            return await PostSweetAsync(TimelineRequest, sweet);
        }

        //Fait un POST sur L'API pour envoyer une réponse de sweet parent d'ID spécifié
        public async Task<Sweet> PostSweetAnswerAsync(int sweetParentId, Sweet sweet)
        {
            // An answer is posted to the parent's answers path, so the same URL serves both
            // reading answers and adding one.
            var request = string.Format(TimelineAnswersRequestFormat, sweetParentId.ToString("D"));
            return await PostSweetAsync(request, sweet);
        }

        private async Task<Sweet> PostSweetAsync(string request, Sweet sweet)
        {
            var settings = new JsonSerializerSettings()
            {
                // Null values are not sent
                NullValueHandling = NullValueHandling.Ignore
            };
            // The serializer call is awaited before the body is built, and it uses the settings
            // above.
            var jsonToSend = await JsonHelper.SerializeObjectAsync(sweet, settings);
            using (var content = new StringContent(jsonToSend, Encoding.UTF8, "application/json"))
            {
                // A 201 Created status is required, and the created sweet is read back from the
                // response.
                return await _client.PostRequestAsync<Sweet>(request, content, true, null, HttpStatusCode.Created);
            }
        }

        //Fait un POST sur L'API pour noter le sweet d'ID spécifié
        public async Task PostNoteAsync(int sweetID, int note)
        {
            // Here the dictionary holds strings, so note 4 is sent as {"mark":"4"}, a quoted
            // value. PostNASAsync keeps its value as a JSON boolean.
            var parameters = new Dictionary<string, string>
            {
                {"mark", note.ToString("D")}
            };
            var request = string.Format(TimelineNoteRequestFormat, sweetID.ToString("D"));
            var jsonToSend = JsonConvert.SerializeObject(parameters);
            using (var content = new StringContent(jsonToSend, Encoding.UTF8, "application/json"))
            {
                await _client.PostRequestAsync(request, content, HttpStatusCode.OK);
            }
        }

        public async Task PostReportAsync(int sweetID)
        {
            var request = string.Format(TimelineReportRequestFormat, sweetID.ToString("D"));
            // Report and delete are both bodiless POSTs to per-sweet paths and expect 200.
            await _client.PostRequestAsync(request, null, HttpStatusCode.OK);
        }

		public async Task PostDeleteSweetAsync(int sweetID)
		{
			var request = string.Format(TimelineDeleteRequestFormat, sweetID.ToString("D"));
			await _client.PostRequestAsync(request, null, HttpStatusCode.OK);
		}

		//Fait un GET sur vers l'URL "users/lili/timeline", pour obtenir les dernières Sweets Parents de lili
		public Task<DjangoResultSet<SweetParent>> GetLiliTimelineAsync(int pageIndex = 1)
		{
			var parameters = new Dictionary<string, string>
			{
				{"limit", "30"}
			};

			// This is a fixed user path with no id placeholder, paged 30 at a time.
			return GetPagedResultSetAsync<SweetParent>(LiliTimelineRequest, pageIndex, parameters);
		}

        public async Task<ContentEmoji[]> GetAllEmojisAsync()
        {
            var parameters = new Dictionary<string, string>
            {
                {"limit", "1000"}
            };

            // Like GetAllNewNotificationsAsync, truncation is detected with HasNextPage.
            var emojisSet = await GetPagedResultSetAsync<ContentEmoji>(string.Format(StaticsRequestFormat, "emoji"), 1, parameters);
            if (emojisSet.HasNextPage())
            {
                Console.WriteLine("Not all Emoji returned, max is 1000");
            }

            return emojisSet.Items;
        }

        public Task<DjangoResultSet<ContentEmoji>> GetPagedEmojisAsync(int pageIndex)
        {
			var parameters = new Dictionary<string, string>
			{
				{"limit", "100"}
			};
            // The paged variant uses 100 items per page against the same emoji path that
            // GetAllEmojisAsync reads in one 1000-item request.
            return GetPagedResultSetAsync<ContentEmoji>(string.Format(StaticsRequestFormat, "emoji"), pageIndex, parameters);
        }

        public Task<DjangoResultSet<ContentQuote>> GetPagedQuotesAsync(string filter, int pageIndex)
        {
            var parameters = new Dictionary<string, string>
            {
                {"limit", "50"},
                {"filter", filter}
            };
            // The filter text is sent as given, alongside limit=50.
            return GetPagedResultSetAsync<ContentQuote>(string.Format(StaticsRequestFormat, "quotes"), pageIndex, parameters);
        }

        public async Task<ContentPhoto> PostSweetPhotoAsync(byte[] imageData)
        {
            using (var content = new MultipartFormDataContent())
            using (var imageContent = new ByteArrayContent(imageData))
            {
                // The part is labelled image/jpeg and given a .jpg name regardless of what the
                // bytes contain.
                imageContent.Headers.ContentType = MediaTypeHeaderValue.Parse("image/jpeg");
                // The file name is the current user's ID followed by an 18-digit local timestamp
                // down to ten-thousandths of a second. This reads
                // CurrentUserManager.Instance.CurrentUser, so a user must be loaded before
                // calling.
                content.Add(imageContent, "image", $@"{CurrentUserManager.Instance.CurrentUser.User.ID}{DateTime.Now:yyyyMMddHHmmssffff}.jpg");
                // The request must return 201 Created, and the response is read as the stored
                // ContentPhoto.
                return await _client.PostRequestAsync<ContentPhoto>(string.Format(StaticsRequestFormat, "photos"), content, true, HttpStatusCode.Created);
            }
        }

        public async Task<ContentLink> PostScrapUrlAsync(string url)
        {
            var parameters = new Dictionary<string, string>
            {
                {"url", url},
            };

            // This request is form-url-encoded rather than JSON, unlike the other posts here. The
            // url field becomes url=... in the body.
            using (var content = new FormUrlEncodedContent(parameters))
            {
                return await _client.PostRequestAsync<ContentLink>(ScrapRequest, content, true, HttpStatusCode.OK);
            }
        }
		
        public async Task RegisterFCMDevice(string token, string deviceID)
        {
            // The FCM registration adds cloud_message_type "FCM" beside the token and device id.
            // The Apple registration below sends only the token and device id.
            var parameters = new Dictionary<string, object>
            {
                {"registration_id", token},
                {"cloud_message_type", "FCM"},
                {"device_id", deviceID},
            };
            var request = JsonConvert.SerializeObject(parameters);
            using (var content = new StringContent(request, Encoding.UTF8, "application/json"))
            {
                // Both 201 Created and 200 OK are accepted as success for device registration.
                await _client.PostRequestAsync(FCMRequest, content, HttpStatusCode.Created, HttpStatusCode.OK);
            }
        }

        public async Task RegisterAppleDevice(string token, string deviceID)
        {
            var parameters = new Dictionary<string, string>
            {
                { "registration_id", token },
                { "device_id", deviceID },
            };

            var request = JsonConvert.SerializeObject(parameters);
            using (var content = new StringContent(request, Encoding.UTF8, "application/json"))
            {
                await _client.PostRequestAsync(APNSRequest, content, HttpStatusCode.Created, HttpStatusCode.OK);
            }
        }
		
        public Task<VersionStatusObject> CheckCurrentApiVersion()
        {
            // With CurrentApiVersion at 2, this gives "config/check_api_version/?version=2". The
            // version goes into the query string through the format itself, not through a
            // parameter dictionary.
            var request = string.Format(CheckApiVersionRequestFormat, CurrentApiVersion);
            return _client.GetRequestAsync<VersionStatusObject>(request, true);
        }
    }
}
