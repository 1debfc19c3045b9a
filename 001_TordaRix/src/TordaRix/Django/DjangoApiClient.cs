/*
 * Wraps one HttpClient, bound to a root URI and a fixed Authorization header, for calls to user
 * endpoints and to paged list endpoints. Each method builds a relative route from the protected
 * route fields and sends it through GetRequestAsync, PatchRequestAsync or PostAsync. It returns
 * the deserialized TUserProfile or result set. Subclasses use GetPagedResultSetAsync and
 * GenericPatchMeAsync for their own endpoints. The class owns the HttpClient and Dispose releases
 * it, so no request can be sent afterwards.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TordaRix.Django
{
    public class DjangoApiClient<TUserProfile> : IDisposable where TUserProfile : IDjangoUser
    {
        /// <summary>
        /// Shared by every call, so the base address and Authorization header set in the
        /// constructor apply to each request.
        /// </summary>
        protected readonly HttpClient _client;

        protected Uri RootApiUri { get; private set; }

        /// <summary>
        /// Route fields are relative paths resolved against the base address, and a subclass can
        /// reassign them. UsersRequestFormat takes the user id, so 42 gives "users/42/".
        /// </summary>
        protected string UsersRequestFormat = "users/{0}/";

        protected string UserMeRequest = "users/me/";

        protected string UserMeRequestFormat = "users/me/{0}/";

        protected string UserRegister = "users/register/";

        public DjangoApiClient(Uri rootApiUri, System.Net.Http.Headers.AuthenticationHeaderValue authenticationHeader)
        {
            RootApiUri = rootApiUri;

            _client = new HttpClient
            {
                BaseAddress = rootApiUri
            };

            _client.DefaultRequestHeaders.Authorization = authenticationHeader;
        }

        public Task<TUserProfile> GetUserAsync(int userId)
        {
            return _client.GetRequestAsync<TUserProfile>(string.Format(UsersRequestFormat, userId), true);
        }

        /// <summary>
        /// Sends the image as one multipart part named by avatarDataMemberName, typed image/jpeg
        /// with file name avatar.jpg. It goes in a PATCH to the current user's route, where only a
        /// 200 response is expected.
        /// </summary>
        protected internal async Task<TUserProfile> PostPhotoAsync(string avatarDataMemberName, byte[] imageData)
        {
            var content = new MultipartFormDataContent();

            using (var imageContent = new ByteArrayContent(imageData))
            {
                imageContent.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse("image/jpeg");

                content.Add(imageContent, avatarDataMemberName, "avatar.jpg");

                return await _client.PatchRequestAsync<TUserProfile>(UserMeRequest, content, true, new[] { HttpStatusCode.OK });
            }
        }

        public async Task<TUserProfile> PatchUserDifferencesAsync(TUserProfile currentUser, TUserProfile newUser)
        {
            // GetDifference decides which fields are sent. An empty result skips the request and
            // returns currentUser unchanged, so nothing goes over the network when nothing
            // differs.
            var parameters = currentUser.GetDifference(newUser);
            if (parameters.Count > 0)
            {
                return await GenericPatchMeAsync(parameters);
            }
            else
            {
                return currentUser;
            }
        }

        public Task<TUserProfile> GetMyProfileAsync()
        {
            return _client.GetRequestAsync<TUserProfile>(UserMeRequest, true);
        }

        public async Task PostNewUserAsync(IDictionary<string, object> parameters)
        {
            var json = await JsonHelper.SerializeObjectAsync(parameters);

            using (var content = new StringContent(json, Encoding.UTF8, "application/json"))
            {
                using (var response = await _client.PostAsync(UserRegister, content))
                {
                    // Registration succeeds only on 201 Created. Any other status, 200 included,
                    // throws HttpException carrying the status and the response body.
                    if (response.StatusCode != HttpStatusCode.Created)
                    {
                        var responseContent = await response.Content.ReadAsStringAsync();

                        throw new HttpException(response.StatusCode, responseContent);
                    }
                }
            }
        }

        /// <summary>
        /// The shorter overloads fill the missing parameters or converters with null and forward to
        /// the full overload.
        /// </summary>
        protected Task<DjangoResultSet<T>> GetPagedResultSetAsync<T>(string request, int pageIndex, int? pageSize = null) where T : class
        {
            return GetPagedResultSetAsync<T>(request, pageIndex, null, null, pageSize);
        }

        protected Task<DjangoResultSet<T>> GetPagedResultSetAsync<T>(string request, int pageIndex, Dictionary<string, string> parameters, int? pageSize = null) where T : class
        {
            return GetPagedResultSetAsync<T>(request, pageIndex, parameters, null, pageSize);
        }

        protected Task<DjangoResultSet<T>> GetPagedResultSetAsync<T>(string request, int pageIndex, List<JsonConverter> customConverters, int? pageSize = null) where T : class
        {
            return GetPagedResultSetAsync<T>(request, pageIndex, null, customConverters, pageSize);
        }

        protected async Task<DjangoResultSet<T>> GetPagedResultSetAsync<T>(string request, int pageIndex, Dictionary<string, string> parameters, List<JsonConverter> customConverters, int? pageSize = null) where T : class
        {
            // a copy, so the caller's dictionary can be given again for another page
            parameters = parameters == null ? new Dictionary<string, string>() : new Dictionary<string, string>(parameters);

            // Page 1 or less adds neither page nor offset, so the first page is the bare route.
            // With pageIndex 3 and pageSize 20 the query gets page=3, offset=40 and limit=20. A
            // caller dictionary that already holds page, offset or limit makes Add throw
            // ArgumentException.
            if (pageIndex > 1)
            {
                parameters.Add("page", pageIndex.ToString());

                if (pageSize.HasValue)
                {
                    int offset = pageSize.Value * (pageIndex - 1);

                    parameters.Add("offset", offset.ToString());
                }
            }

            if (pageSize.HasValue)
            {
                parameters.Add("limit", pageSize.Value.ToString());
            }

            // Entries follow the dictionary's enumeration order, joined by "&" with no trailing
            // separator. Only values are URL-encoded; keys are used as given. For example, "items"
            // with page 2 becomes "items/?page=2" once the slash is added.
            if (parameters.Count > 0)
            {
                if (!request.EndsWith("/", StringComparison.InvariantCulture))
                {
                    request += "/";
                }

                request += "?";

                var index = 0;
                foreach (var entry in parameters)
                {
                    request += $"{entry.Key}={WebUtility.UrlEncode(entry.Value)}";

                    index++;
                    if (index < parameters.Count)
                    {
                        request += "&";
                    }
                }
            }

            var resultSet = await _client.GetRequestAsync<DjangoResultSet<T>>(request, true, customConverters);

            if (resultSet != null)
            {
                // Items is replaced by the array built through ListFromRemovedNullValues; a null
                // Items stays null.
                if (resultSet.Items != null)
                {
                    resultSet.Items = resultSet.Items.ListFromRemovedNullValues().ToArray();
                }

                // PageIndex is not in the response, so it is filled from the requested index and
                // clamped to at least 1. A request for page 0 is sent without a page value and is
                // reported as page 1.
                resultSet.PageIndex = pageIndex;
                if (resultSet.PageIndex < 1)
                {
                    resultSet.PageIndex = 1;
                }
            }

            return resultSet;
        }

        protected async Task<TUserProfile> GenericPatchMeAsync(IEnumerable<KeyValuePair<string, object>> parameters)
        {
            // The JSON shape follows the runtime type of parameters; a dictionary serializes as
            // one JSON object of field names and values.
            var json = JsonConvert.SerializeObject(parameters);

            using (var content = new StringContent(json, Encoding.UTF8, "application/json"))
            {
                return await _client.PatchRequestAsync<TUserProfile>(UserMeRequest, content, true, new[] { HttpStatusCode.OK });
            }
        }

        public void Dispose()
        {
            _client.Dispose();
        }
    }
}
