/*
 * Signs users in against an OAuth2 token endpoint and keeps the resulting Account in memory and in
 * the AccountStore, keyed by ServiceId and KeyChainAccessGroup. Password login, token refresh and
 * the exchange of a Facebook or Google token all go through GenericAccountRequestAsync. It posts a
 * form and turns a 200 JSON body into an Account with an absolute expiry. _currentAccount is the
 * shared state: logins and RefreshCurrentAccountIfNeededAsync set it, and
 * LogoutCurrentAccountAsync clears it. External login hands an OAuth2Authenticator to the caller's
 * UI and waits for its events before contacting the backend.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Xamarin.Auth;
using Xamarin.Forms;

namespace TordaRix.OAuth
{
    public class OAuthService : IDisposable
    {
        public enum ExternalProviderType
        {
            Facebook,
            Google
        }

        #region Public static properties

        /// <summary>
        /// Static, so all instances share it. Each external login replaces it with a new
        /// authenticator, and the value stays after the call ends.
        /// </summary>
        public static OAuth2Authenticator OAuth2 { get; private set; }

        #endregion

        #region Private properties

        private readonly HttpClient _client;

        /// <summary>
        /// Both routes are stored with a trailing slash: the setters turn "o/token" into
        /// "o/token/", while null stays null.
        /// </summary>
        private string _accessTokenRoute;

        private string _convertTokenRoute;

        private Account _currentAccount;

        #endregion

        #region Public properties

        public string KeyChainAccessGroup { get; set; }

        #endregion

        #region Public properties

        /// <summary>
        /// HttpClient refuses changes to BaseAddress once it has sent a request, so setting this
        /// after the first login or refresh throws InvalidOperationException.
        /// </summary>
        public Uri BaseAddress
        {
            get
            {
                if (_client != null)
                {
                    return _client.BaseAddress;
                }
                return null;
            }
            set
            {
                if (_client != null)
                {
                    _client.BaseAddress = value;
                }
            }
        }

        public string ServiceId { get; set; }

        public string ClientSecret { get; set; }

        public string ClientId { get; set; }

        public string AccessTokenRoute
        {
            get { return _accessTokenRoute; }
            set
            {
                if (value != null && !value.EndsWith("/", StringComparison.CurrentCulture))
                {
                    value += "/";
                }
                _accessTokenRoute = value;
            }
        }

        public string ConvertTokenRoute
        {
            get { return _convertTokenRoute; }
            set
            {
                if (value != null && !value.EndsWith("/", StringComparison.CurrentCulture))
                {
                    value += "/";
                }
                _convertTokenRoute = value;
            }
        }

        #endregion

        #region Constructor

        public OAuthService(Uri baseAddress, string clientSecret, string clientId,
            string serviceId = null, string accessTokenRoute = null, string convertTokenRoute = null, string keyChainAccessGroup = null)
        {
            _client = new HttpClient
            {
                BaseAddress = baseAddress
            };

            ServiceId = serviceId;
            ClientSecret = clientSecret;
            ClientId = clientId;
            // Assigned through the properties, so constructor values also get the trailing slash.
            AccessTokenRoute = accessTokenRoute;
            ConvertTokenRoute = convertTokenRoute;
            KeyChainAccessGroup = keyChainAccessGroup;
        }

        #endregion

        #region Generic account method

        private async Task<Account> GenericAccountRequestAsync(string route, Dictionary<string, string> parameters,
            string username)
        {
            using (var content = new FormUrlEncodedContent(parameters))
            {
                // Taken before the request is sent, so the expiry is counted from send time and a
                // slow response makes the token fall due slightly early rather than late.
                DateTime currentDate = DateTime.UtcNow;

                var result = await _client.PostAsync(route, content);

                var responseContent = await result.Content.ReadAsStringAsync();

                // Only 200 counts as success; any other status throws WrongRequest with the
                // response body. A 200 body that cannot become an Account throws Parsing, with the
                // parse failure as the inner exception.
                if (result.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    try
                    {
                        return await ParseAccountAsync(responseContent, currentDate, username);
                    }
                    catch (Exception ex)
                    {
                        throw new OAuthServiceException(OAuthServiceException.ReasonType.Parsing, result.StatusCode,
                            responseContent, "Parsing problem", ex);
                    }
                }

                var message = $"Error with OAuth Request, StatusCode = {result.StatusCode}, Phrase = {result.ReasonPhrase}";

                throw new OAuthServiceException(OAuthServiceException.ReasonType.WrongRequest, result.StatusCode, responseContent, message);
            }
        }

        #endregion

        #region Current Account

        public Account CurrentAccount
        {
            get { return _currentAccount; }
        }

        #endregion

        #region External Provider Login

        /// <summary>
        /// The caller's function must present the authenticator. It is called synchronously, and
        /// the login then waits until the authenticator raises Completed or Error.
        /// </summary>
        public delegate void DisplayUIFunc(OAuth2Authenticator oAuth);

        public delegate void ExternalUIDismissedFunc();

        public async Task<Account> LoginFromExternalProviderAsync(ExternalProviderType provider,
            string providerClientId, Uri redirectUri, DisplayUIFunc displayUI, ExternalUIDismissedFunc onProviderUIDismissed)
        {
            // These checks run before the try, so they throw ArgumentNullException directly
            // instead of the wrapped exception.
            if (string.IsNullOrWhiteSpace(providerClientId))
                throw new ArgumentNullException(nameof(providerClientId));

            if (redirectUri == null)
                throw new ArgumentNullException(nameof(redirectUri));

            if (displayUI == null)
                throw new ArgumentNullException(nameof(displayUI));

            string authorizeUrl = null;
            string backend = null;
            string scope = null;

            Uri accessTokenUrl = null;

            bool isUsingNativeUI = false;

            // Facebook gets no access token URL and the non-native UI; Google gets its token
            // endpoint and the native UI. Any other enum value leaves authorizeUrl null, so new
            // Uri throws ArgumentNullException before any UI is shown, also outside the try.
            switch (provider)
            {
                case ExternalProviderType.Facebook:
                    authorizeUrl = "https://m.facebook.com/dialog/oauth/";
                    backend = "facebook";
                    scope = "email";
                    isUsingNativeUI = false;
                    break;

                case ExternalProviderType.Google:
                    authorizeUrl = "https://accounts.google.com/o/oauth2/v2/auth";
                    accessTokenUrl = new Uri("https://www.googleapis.com/oauth2/v4/token");
                    backend = "google-oauth2";
                    scope = "email profile";
                    isUsingNativeUI = true;
                    break;
                default:
                    break;
            }

            OAuth2 = new OAuth2Authenticator(
                providerClientId,
                scope,
                new Uri(authorizeUrl),
                redirectUri,
                null,
                isUsingNativeUI)
            {
                AccessTokenUrl = accessTokenUrl
            };

            OAuth2.ShowErrors = true;
            OAuth2.AllowCancel = true;

            // If authorization succeeds or is canceled, .Completed will be fired.
            var tcsCompleted = new TaskCompletionSource<EventArgs>();

            // Whichever of Completed or Error fires first sets the result. TrySetResult ignores
            // any later event, so the await resumes only once.
            EventHandler<AuthenticatorCompletedEventArgs> completed = (o, e) =>
            {
                Debug.WriteLine("Completed");
                try
                {
                    tcsCompleted.TrySetResult(e);
                }
                catch (Exception ex)
                {
                    tcsCompleted.TrySetResult(new AuthenticatorErrorEventArgs(ex));
                }
            };

            EventHandler<AuthenticatorErrorEventArgs> error = (o, e) =>
            {
                Debug.WriteLine("Error");
                try
                {
                    tcsCompleted.TrySetResult(e);
                }
                catch (Exception ex)
                {
                    tcsCompleted.TrySetResult(new AuthenticatorErrorEventArgs(ex));
                }
            };

            try
            {
                OAuth2.Completed += completed;
                OAuth2.BrowsingCompleted += (sender, e) =>
                {
                    Debug.WriteLine("BrowsingCompleted");
                };
                OAuth2.Error += error;

                displayUI(OAuth2);

                var result = await tcsCompleted.Task;

                Debug.WriteLine("Completed !");

                Account account = null;

                // A cancelled or unauthenticated sign-in calls the dismissal callback and returns
                // null without changing CurrentAccount.
                if (result is AuthenticatorCompletedEventArgs resultSuccess)
                {
                    if (resultSuccess.IsAuthenticated && resultSuccess.Account != null)
                    {
                        Debug.WriteLine("GetEmailFromProviderAsync...");
                        // The email becomes the username of the backend account. A failed lookup
                        // gives "", which ConvertToken still accepts.
                        var email = await GetEmailFromProviderAsync(provider, resultSuccess.Account);
                        Debug.WriteLine("GetEmailFromProviderAsync...Done");

                        // Runs before the backend exchange, so the provider UI can close while
                        // ConvertToken runs. On each path that receives a result, the callback
                        // runs once.
                        onProviderUIDismissed?.Invoke();

                        Debug.WriteLine("ConvertToken...");
                        // Exchanges the provider's access token for a backend token, naming the
                        // backend "facebook" or "google-oauth2".
                        account = await ConvertToken(resultSuccess.Account.GetAccessToken(), backend, email);
                        Debug.WriteLine("ConvertToken...Done");

                        if (account != null)
                        {
                            Debug.WriteLine("SaveAsync...");
                            // Saved before it is made current, so a failed save leaves the
                            // previous current account in place.
                            await AccountStore.Create().SaveAsync(account, ServiceId, KeyChainAccessGroup);
                            Debug.WriteLine("SaveAsync...Done");
                            _currentAccount = account;
                        }
                    }
                    else
                    {
                        onProviderUIDismissed?.Invoke();
                    }
                }
                else
                {
                    onProviderUIDismissed?.Invoke();

                    // Error args raise an OAuthServiceException here, which the catch below wraps
                    // again, so the caller sees it as the inner exception.
                    if (result is AuthenticatorErrorEventArgs resultError)
                    {
                        throw new OAuthServiceException(OAuthServiceException.ReasonType.ExternalProvider,
                            System.Net.HttpStatusCode.BadRequest, "", "Cannot login using external provider", resultError.Exception);
                    }
                }

                return account;
            }
            catch (Exception ex)
            {
                // Every failure inside the try, including a failed ConvertToken or store save, is
                // logged. It is then rethrown as ExternalProvider with status BadRequest and an
                // empty body.
                Console.WriteLine("Cannot login from the provider : " + provider + " with Exception : " + ex);

                throw new OAuthServiceException(OAuthServiceException.ReasonType.ExternalProvider,
                    System.Net.HttpStatusCode.BadRequest, "", "Cannot login using external provider", ex);
            }
            finally
            {
                // Detaches this call's Completed handler. OAuth2 itself is replaced on the next
                // external login.
                OAuth2.Completed -= completed;
            }
        }

        /// <summary>
        /// Asks the provider's user info endpoint for the email, signing the request with the
        /// provider account. Any failure is logged and yields "" instead of an exception, whether
        /// the request fails, the body lacks the email key or the value is not a string.
        /// </summary>
        private async Task<string> GetEmailFromProviderAsync(ExternalProviderType provider, Account account)
        {
            string email;
            try
            {
                Dictionary<string, string> parameters = null;
                string url = null;
                string emailKey = null;
                switch (provider)
                {
                    case ExternalProviderType.Facebook:
                        parameters = new Dictionary<string, string>()
                            {
                                {"fields", "email"},
                            };
                        url = "https://graph.facebook.com/me";
                        emailKey = "email";
                        break;
                    case ExternalProviderType.Google:
                        parameters = new Dictionary<string, string>()
                            {
                                {"alt", "json"},
                            };
                        url = "https://www.googleapis.com/oauth2/v1/userinfo";
                        emailKey = "email";
                        break;
                    default:
                        break;
                }

                var request = new OAuth2Request("GET", new Uri(url), parameters, account);

                var response = await request.GetResponseAsync();

                var dic = await JsonHelper.DeserializeObjectAsync<IDictionary<string, object>>(response.GetResponseText());

                email = (string)dic[emailKey];
            }
            catch (Exception ex)
            {
                Console.WriteLine("Cannot get the email from the provider : " + provider + " with Exception : " + ex);

                email = "";
            }

            return email;
        }

        #endregion

        #region Main Login

        /// <summary>
        /// Uses the password grant; a blank username throws, and a null password is sent as an
        /// empty string. If the request fails, GenericAccountRequestAsync throws, so nothing is
        /// stored and CurrentAccount keeps its value.
        /// </summary>
        public async Task LoginAsync(string username, string password)
        {
            if (string.IsNullOrWhiteSpace(username))
                throw new ArgumentNullException(nameof(username));

            if (password == null)
                password = "";

            var parameters = new Dictionary<string, string>
            {
                {"grant_type", "password"},
                {"client_secret", ClientSecret},
                {"client_id", ClientId},
                {"username", username},
                {"password", password}
            };

            var account = await GenericAccountRequestAsync(AccessTokenRoute, parameters, username);

            // Stored first, then made current, as in the external login path.
            await AccountStore.Create().SaveAsync(account, ServiceId, KeyChainAccessGroup);

            _currentAccount = account;
        }

        #endregion

        #region Helper to load Account

        /// <summary>
        /// Picks an account, refreshes it if expired and makes it current. Returns true only when a
        /// refresh ran and was saved. An existing CurrentAccount wins. Otherwise, when IsNotEmpty
        /// holds for potentialUsernames, the first name in array order with an exact,
        /// case-sensitive stored match is used. Only when no names are given is the first stored
        /// account taken. Names ["a","b"] with stored b and c pick b. Names ["x"] with stored b
        /// match nothing and throw NoAccountStored, because the first-stored fallback is skipped.
        /// </summary>
        public async Task<bool> LoadAndRefreshAccountAsync(string[] potentialUsernames)
        {
            var accounts = await AccountStore.Create().FindAccountsForServiceAsync(ServiceId, KeyChainAccessGroup);

            var accountList = new System.Collections.Generic.List<Account>(accounts);

            Account currentAccount = null;

            if (_currentAccount != null)
            {
                currentAccount = _currentAccount;
            }
            else if (potentialUsernames.IsNotEmpty())
            {
                for (int i = 0; i < potentialUsernames.Length && currentAccount == null; i++)
                {
                    var username = potentialUsernames[i];
                    currentAccount = accountList.Find(arg => arg.Username.Equals(username));
                }
            }
            else if (accountList.Count > 0)
            {
                currentAccount = accountList[0];
            }


            if (currentAccount == null)
            {
                throw new OAuthServiceException(OAuthServiceException.ReasonType.NoAccountStored,
                  System.Net.HttpStatusCode.BadRequest, "");
            }

            return await RefreshCurrentAccountIfNeededAsync(currentAccount);
        }

        #endregion

        #region Private account method

        private Task<Account> ParseAccountAsync(string str, DateTime currentDate, string username)
        {
            // Parsing runs on the thread pool. For example, an expires_in of "3600" and send time
            // T store T plus one hour under expiration_date_utc, as seconds since 1970 in plain
            // digits. All response fields are kept as the account's properties. A missing or
            // non-integer expires_in throws, which the caller reports as Parsing.
            return Task.Run(() =>
            {
                var dic = JsonConvert.DeserializeObject<Dictionary<string, string>>(str);

                var duration = TimeSpan.FromSeconds(int.Parse(dic["expires_in"]));
                DateTime dateExpired = currentDate.Add(duration);
                int secondsExpired = (int)dateExpired.TotalSecondsSince1970();
                dic["expiration_date_utc"] = secondsExpired.ToString("D");

                var account = new Account(username, dic);

                return account;
            });
        }

        private bool IsAccountExpired(Account account)
        {
            if (account == null)
                throw new ArgumentNullException(nameof(account));

            try
            {
                // A missing key leaves the string null, so int.Parse throws and the catch reports
                // the account as expired, which forces a refresh.
                account.Properties.TryGetValue("expiration_date_utc", out string stringDateExpiration);

                var seconds = int.Parse(stringDateExpiration);

                var duration = TimeSpan.FromSeconds(seconds);

                // Read back as seconds since 1970 and compared with DateTime.UtcNow, with no
                // safety margin. A token 100 seconds from expiry is valid; one that expired a
                // second ago is not.
                DateTime dateExpiration = new DateTime(1970, 1, 1).Add(duration);

                TimeSpan remainTimeBefore = dateExpiration.Subtract(DateTime.UtcNow);

                double remainTimeBeforeInSeconds = remainTimeBefore.TotalSeconds;

                if (remainTimeBeforeInSeconds < 0)
                {
                    return true;
                }
                else return false;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Cannot know if account is expired with exception : " + ex);

                return true;
            }
        }


        /// <summary>
        /// Sends the refresh_token grant to the same route as password login and keeps the old
        /// username on the new account.
        /// </summary>
        private async Task<Account> RefreshTokenAsync(Account account)
        {
            if (account == null)
                throw new ArgumentNullException(nameof(account));

            var parameters = new Dictionary<string, string>
            {
                {"grant_type", "refresh_token"},
                {"client_secret", ClientSecret},
                {"client_id", ClientId},
                {"refresh_token", account.GetRefreshToken()}
            };

            return await GenericAccountRequestAsync(AccessTokenRoute, parameters, account.Username);
        }

        /// <summary>
        /// A null argument falls back to CurrentAccount. Any failure, such as a failed refresh or
        /// save, is logged, and the old account is kept with false returned, because hasChanged is
        /// set only after both succeed. With no account at all, IsAccountExpired throws inside the
        /// try, so the result is false and CurrentAccount becomes null.
        /// </summary>
        public async Task<bool> RefreshCurrentAccountIfNeededAsync(Account account = null)
        {
            var hasChanged = false;

            if (account == null)
            {
                account = CurrentAccount;
            }

            var newAccount = account;
            try
            {
                if (IsAccountExpired(account))
                {
                    newAccount = await RefreshTokenAsync(account);
                    if (newAccount != null)
                    {
                        await AccountStore.Create().SaveAsync(newAccount, ServiceId, KeyChainAccessGroup);
                    }
                    hasChanged = true;
                }
            }
            catch (Exception ex)
            {
                newAccount = account;
                Console.WriteLine("Cannot Refresh Token : " + ex.Message);
            }

            // Runs on every path, so the account passed in becomes current even when it needed no
            // refresh.
            _currentAccount = newAccount;

            return hasChanged;
        }

        /// <summary>
        /// Exchanges an external provider token for a backend token with the convert_token grant;
        /// the username given here becomes the account's username. A blank token or backend throws
        /// ArgumentNullException, which the external login wraps.
        /// </summary>
        private async Task<Account> ConvertToken(string externalAccessToken, string backend, string username)
        {
            if (string.IsNullOrWhiteSpace(externalAccessToken))
                throw new ArgumentNullException(nameof(externalAccessToken));

            if (string.IsNullOrWhiteSpace(backend))
                throw new ArgumentNullException(nameof(backend));

            var parameters = new Dictionary<string, string>
            {
                {"grant_type", "convert_token"},
                {"client_secret", ClientSecret},
                {"client_id", ClientId},
                {"backend", backend},
                {"token", externalAccessToken}
            };

            return await GenericAccountRequestAsync(ConvertTokenRoute, parameters, username);
        }

        #endregion

        #region Logout

        /// <summary>
        /// Deletes every account stored for ServiceId and KeyChainAccessGroup, walking a copied
        /// list from the end. CurrentAccount keeps its value.
        /// </summary>
        public async Task LogoutAllAccountsAsync()
        {
            var accountStore = AccountStore.Create();

            var accounts = await accountStore.FindAccountsForServiceAsync(ServiceId, KeyChainAccessGroup);

            var accountList = new System.Collections.Generic.List<Account>(accounts);

            for (int i = accountList.Count - 1; i >= 0; i--)
            {
                await accountStore.DeleteAsync(accountList[i], ServiceId);
            }
        }

        public async Task LogoutCurrentAccountAsync()
        {
            // Does nothing when no account is current. If the delete throws, the account stays
            // current.
            if (_currentAccount != null)
            {
                await AccountStore.Create().DeleteAsync(_currentAccount, ServiceId, KeyChainAccessGroup);
                _currentAccount = null;
            }
        }

        #endregion

        #region Implement IDisposable

        /// <summary>
        /// After this no further requests can be sent, though BaseAddress can still be read.
        /// </summary>
        public void Dispose()
        {
            _client.Dispose();
        }

        #endregion
    }
}
