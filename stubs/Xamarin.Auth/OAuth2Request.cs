// Stand-in for Xamarin.Auth's OAuth2Request: the sign-in providers' profile lookup, answered from the signed-in account.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Xamarin.Auth
{
    public class Response
    {
        readonly string _text;

        public Response(string text)
        {
            _text = text;
        }

        public string GetResponseText()
        {
            return _text;
        }
    }

    public class OAuth2Request
    {
        readonly Account _account;

        public OAuth2Request(string method, Uri url, IDictionary<string, string> parameters, Account account)
        {
            _account = account;
        }

        public Task<Response> GetResponseAsync()
        {
            // The providers' own addresses are not reached: the sign-in UI stand-in's token is the provider account's e-mail.
            var email = _account?.Username ?? (_account != null && _account.Properties.TryGetValue("access_token", out var t) ? t : null);
            return Task.FromResult(new Response(email == null ? "{\"error\":\"invalid_token\"}"
                : JsonConvert.SerializeObject(new Dictionary<string, string> { { "email", email } })));
        }
    }
}
