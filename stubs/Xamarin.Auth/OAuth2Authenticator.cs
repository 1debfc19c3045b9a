// Stand-in for Xamarin.Auth's authenticators: they complete when their sign-in UI reports a result.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Auth
{
    public class AuthenticatorCompletedEventArgs : EventArgs
    {
        public AuthenticatorCompletedEventArgs(Account account)
        {
            Account = account;
        }

        public bool IsAuthenticated => Account != null;

        public Account Account { get; }
    }

    public class AuthenticatorErrorEventArgs : EventArgs
    {
        public AuthenticatorErrorEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
    }

    public class WebAuthenticator
    {
        public bool ShowErrors { get; set; }

        public bool AllowCancel { get; set; }

        public event EventHandler<AuthenticatorCompletedEventArgs> Completed;

        public event EventHandler<AuthenticatorErrorEventArgs> Error;

        public event EventHandler BrowsingCompleted;

        /// <summary>Called by the sign-in UI when the user signed in: completes with the account.</summary>
        public void OnSucceeded(Account account)
        {
            BrowsingCompleted?.Invoke(this, EventArgs.Empty);
            Completed?.Invoke(this, new AuthenticatorCompletedEventArgs(account));
        }

        /// <summary>Called by the sign-in UI when the user left it: completes unauthenticated if cancelling is allowed.</summary>
        public void OnCancelled()
        {
            if (!AllowCancel)
                return;
            BrowsingCompleted?.Invoke(this, EventArgs.Empty);
            Completed?.Invoke(this, new AuthenticatorCompletedEventArgs(null));
        }

        /// <summary>Called by the sign-in UI when signing in failed.</summary>
        public void OnError(Exception exception)
        {
            Error?.Invoke(this, new AuthenticatorErrorEventArgs(exception));
        }

        /// <summary>Called with the page the provider redirected to: its query and fragment carry the token or the error.</summary>
        public void OnPageLoading(Uri url)
        {
            var properties = new Dictionary<string, string>();
            foreach (var part in (url.Query.TrimStart('?') + "&" + url.Fragment.TrimStart('#')).Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                var pair = part.Split('=', 2);
                properties[Uri.UnescapeDataString(pair[0])] = pair.Length > 1 ? Uri.UnescapeDataString(pair[1]) : "";
            }
            if (properties.TryGetValue("error", out var error))
                OnError(new Exception(error));
            else if (properties.ContainsKey("access_token"))
                OnSucceeded(new Account(null, properties));
            else
                OnCancelled();
        }
    }

    public class OAuth2Authenticator : WebAuthenticator
    {
        public OAuth2Authenticator(string clientId, string scope, Uri authorizeUrl, Uri redirectUrl,
            Func<IDictionary<string, string>, Task<string>> getUsernameAsync = null, bool isUsingNativeUI = false)
        {
            RedirectUrl = redirectUrl;
            IsUsingNativeUI = isUsingNativeUI;
        }

        public Uri RedirectUrl { get; }

        public Uri AccessTokenUrl { get; set; }

        public bool IsUsingNativeUI { get; }
    }
}
