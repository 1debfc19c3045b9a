// Stand-in for Xamarin.Auth's OAuth2Request: an HTTP request sent with the account's access token as bearer
// (the sign-in providers' profile lookups are answered here, see GetResponseAsync).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Xamarin.Auth
{
    public class Response
    {
        readonly string _text;

        public Response(HttpStatusCode statusCode, string text)
        {
            StatusCode = statusCode;
            _text = text;
        }

        public HttpStatusCode StatusCode { get; }

        public string GetResponseText()
        {
            return _text;
        }
    }

    public class OAuth2Request
    {
        static readonly HttpClient _client = new HttpClient();
        static readonly HashSet<string> ProviderHosts = new HashSet<string> { "graph.facebook.com", "www.googleapis.com" };

        readonly string _method;
        readonly Uri _url;
        readonly IDictionary<string, string> _parameters;
        readonly Account _account;

        public OAuth2Request(string method, Uri url, IDictionary<string, string> parameters, Account account)
        {
            _method = method;
            _url = url;
            _parameters = parameters;
            _account = account;
        }

        public async Task<Response> GetResponseAsync()
        {
            // The providers' own addresses are not reached: their profile lookup is answered from the account the
            // sign-in UI stand-in made, whose token is the provider account's e-mail.
            if (ProviderHosts.Contains(_url.Host))
            {
                var email = _account?.Username ?? (_account != null && _account.Properties.TryGetValue("access_token", out var t) ? t : null);
                return email == null ? new Response(HttpStatusCode.Unauthorized, "{\"error\":\"invalid_token\"}")
                    : new Response(HttpStatusCode.OK, JsonConvert.SerializeObject(new Dictionary<string, string> { { "id", email }, { "email", email } }));
            }
            var query = _parameters == null ? "" : string.Join("&", _parameters.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? "")));
            var uri = new UriBuilder(_url);
            uri.Query = string.IsNullOrEmpty(uri.Query) ? query : uri.Query.TrimStart('?') + (query.Length > 0 ? "&" + query : "");
            using (var request = new HttpRequestMessage(new HttpMethod(_method), uri.Uri))
            {
                if (_account != null && _account.Properties.TryGetValue("access_token", out var token))
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                using (var response = await _client.SendAsync(request))
                {
                    return new Response(response.StatusCode, await response.Content.ReadAsStringAsync());
                }
            }
        }
    }
}
