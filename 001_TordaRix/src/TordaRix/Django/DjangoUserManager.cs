/*
 * Manages one signed-in user for a Django-backed service. It wraps an OAuthService for login,
 * token refresh and logout, and fetches the profile through an API client that the subclass
 * builds. Password login, external login, registration and profile patching all end in
 * UpdateCurrentUserAsync. That method caches the avatar, saves the profile as JSON under
 * UserFileName and assigns CurrentUser, which raises CurrentUserUpdated.
 * LoadAndGetCurrentUserAsync restores the user from that file, and each new login first logs out,
 * which clears the file and CurrentUser.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using TordaRix.OAuth;


namespace TordaRix.Django
{
    public abstract class DjangoUserManager<TUserProfile, TApiClient> where TUserProfile : class, IDjangoUser where TApiClient : DjangoApiClient<TUserProfile>
	{
		/// <summary>
		/// Public delegate field rather than an event; the CurrentUser setter invokes it on every
		/// assignment, including the null assigned on logout.
		/// </summary>
		public EventHandler<EventArgs> CurrentUserUpdated;

		TUserProfile _currentUser;

		protected abstract string UserFileName { get;  }

		protected abstract TApiClient CreateAuthenticatedApiClient();

		protected Uri RootApiUri { get; }
		// must be without "/" prefix and "/" suffix
		protected Uri RootOAuthUri { get; }
		protected string ClientSecret { get; }
		protected string ClientId { get; }
		// unique service id
		protected string ServiceId { get; }
		// must be without "/" prefix and "/" suffix
		protected string AccessTokenRoute { get; }
		// must be without "/" prefix and "/" suffix
		protected string ConvertTokenRoute { get; }
		// value of keychain-access-groups
		protected string KeyChainAccessGroup { get; }

		protected OAuthService OAuthService { get; set; }

		protected DjangoUserManager(Uri rootApiUri, Uri rootOAuthApi, string clientSecret, string clientId, string serviceId, string accessTokenRoute, string convertTokenRoute, string keyChainAccessGroup)
		{
			RootApiUri = rootApiUri;
			RootOAuthUri = rootOAuthApi;
			ClientSecret = clientSecret;
			ClientId = clientId;
			ServiceId = serviceId;
			AccessTokenRoute = accessTokenRoute;
			ConvertTokenRoute = convertTokenRoute;
			KeyChainAccessGroup = keyChainAccessGroup;
			// Built once from the constructor values; the protected setter lets a subclass swap it
			// afterwards.
			OAuthService = new OAuthService(RootOAuthUri, ClientSecret, ClientId, ServiceId, AccessTokenRoute, ConvertTokenRoute, KeyChainAccessGroup);
		}


		/// <summary>
		/// Refreshes the token when needed before creating the client, so the subclass builds it
		/// against a current login; callers own the client and dispose it with using.
		/// </summary>
		public async Task<TApiClient> NewAuthenticatedClientAsync()
		{
			// check if still logged
			await OAuthService.RefreshCurrentAccountIfNeededAsync(null);

			return CreateAuthenticatedApiClient();
		}

		public TUserProfile CurrentUser
		{
			get
			{
				return _currentUser;
			}
			set
			{
				_currentUser = value;
				// Fires even when the same profile is assigned again.
				if (CurrentUserUpdated != null)
				{
					CurrentUserUpdated(this, new EventArgs());
				}
			}
		}


		public async Task<TUserProfile> RefreshCurrentUserAsync()
		{
			using (TApiClient client = await NewAuthenticatedClientAsync())
			{
				// update json file with up-to-date user info
				// this will also update picture
				TUserProfile userProfile = await client.GetMyProfileAsync();
				await UpdateCurrentUserAsync(userProfile);

				return userProfile;
			}
		}

		/// <summary>
		/// Reads the file only while CurrentUser is null, so later calls return the in-memory
		/// profile; if the file yields null, nothing is refreshed and null is returned.
		/// </summary>
		public async Task<TUserProfile> LoadAndGetCurrentUserAsync()
		{
			if (CurrentUser == null)
			{
				TUserProfile user = await LoadLocalUserProfileAsync();
				if (user != null)
				{
					// we dont know which username is in local account, try to refresh in all
					string[] usernames = new string[] { user.Username, user.Email, string.Empty };
					// The account is refreshed before CurrentUser is set, so CurrentUserUpdated
					// handlers run after the stored tokens are loaded.
					await OAuthService.LoadAndRefreshAccountAsync(usernames);
					CurrentUser = user;
				}
			}
			return CurrentUser;
		}

		/// <summary>
		/// The order matters: the old-avatar check reads CurrentUser before it is replaced, so the
		/// assignment must stay last. A null profile skips both avatar steps, is still saved, and
		/// clears CurrentUser.
		/// </summary>
		protected async Task UpdateCurrentUserAsync(TUserProfile userProfile)
		{
			// update avatar
			try
			{
				// download avatar if missing or invalid
				if (userProfile != null && !string.IsNullOrWhiteSpace(userProfile.AvatarUrl))
				{
					CachedImageArguments args = new CachedImageArguments(userProfile.AvatarUrl);
					if (!ResourceDownloader.IsCachedAndValid(args))
					{
						// keep avatar forever
						args.Validity = System.Threading.Timeout.InfiniteTimeSpan;
						args.FailureBehavior = CacheFailureBehavior.ReturnsNull;
						await ResourceDownloader.GetCachedImageAsync(args);
					}
				}

				// delete old avatar (only if it not equal to new one, otherwise it wil be deleted)
				if (CurrentUser != null && !String.IsNullOrWhiteSpace(CurrentUser.AvatarUrl) && userProfile != null && CurrentUser.AvatarUrl != userProfile.AvatarUrl)
				{
					// delete old avatar
					ResourceDownloader.DeleteCachedImage(new Uri(CurrentUser.AvatarUrl));
				}
			}
			catch (Exception e)
			{
				// Any download or delete failure is wrapped with reason AvatarUpdate; the profile
				// is then not saved and CurrentUser keeps its old value.
				throw new DjangoUserManagerException(DjangoUserManagerException.ReasonType.AvatarUpdate, HttpStatusCode.BadRequest, "", "Cannot update avatar", e);
			}

			// update json file
			await SaveUserProfileAsync(userProfile);

			CurrentUser = userProfile;
		}

		public async Task LoginAndGetCurrentUserAsync(string username, string password)
		{
			// Only the username is checked; the password goes to the login call as given.
			if (string.IsNullOrWhiteSpace(username)) throw new ArgumentNullException("username");

			// logout current user (if any)
			await LogoutAsync();

			// LogoutAsync ran first, so if this login throws, no user or profile file remains.
			await OAuthService.LoginAsync(username, password);

			using (TApiClient client = await NewAuthenticatedClientAsync())
			{
				TUserProfile userProfile = await client.GetMyProfileAsync();
				await UpdateCurrentUserAsync(userProfile);
			}
		}


		/// <summary>
		/// Protected so subclasses expose it per provider; onProviderUIDismissed is not checked and
		/// may be null.
		/// </summary>
		protected async Task LoginExternalAndGetCurrentUserAsync(OAuthService.ExternalProviderType provider, OAuthService.DisplayUIFunc displayUI, OAuthService.ExternalUIDismissedFunc onProviderUIDismissed, string clientId, Uri redirectUri)
		{
			if (displayUI == null) throw new ArgumentNullException("displayUI");
			if (string.IsNullOrWhiteSpace(clientId)) throw new ArgumentNullException("clientId");
			if (redirectUri == null) throw new ArgumentNullException("redirectUri");

			// logout current user (if any)
			await LogoutAsync();

			await OAuthService.LoginFromExternalProviderAsync(provider, clientId, redirectUri, displayUI, onProviderUIDismissed);

			// get user info
			using (TApiClient client = await NewAuthenticatedClientAsync())
			{
				TUserProfile userProfile = await client.GetMyProfileAsync();
				await UpdateCurrentUserAsync(userProfile);
			}
		}


		/// <summary>
		/// The patch is sent as the differences between CurrentUser and newUserProfile; when
		/// imageData is given, the profile returned by the photo upload replaces the patched one
		/// before it is stored.
		/// </summary>
		protected async Task UpdateWithNewUserAsync(TUserProfile newUserProfile, string avatarDataMemberName, byte[] imageData = null)
		{
			using (TApiClient client = await NewAuthenticatedClientAsync())
			{
				TUserProfile userProfile = await client.PatchUserDifferencesAsync(CurrentUser, newUserProfile);
				if (userProfile == null)
				{
					// A plain Exception, not a DjangoUserManagerException, so callers filtering on
					// Reason will not see it.
					throw new Exception("Error while patching new user");
				}
				if (imageData != null)
				{
					// upload image
					userProfile = await client.PostPhotoAsync(avatarDataMemberName, imageData);
				}

				// update json file with up-to-date user info, avatar etc.
				await UpdateCurrentUserAsync(userProfile);
			}
		}

		/// <summary>
		/// Sends only the two fields, e.g. {"email": email, "password": password}.
		/// </summary>
		public async Task RegisterAsync(string email, string password)
		{
			Dictionary<string, object> parameters = new Dictionary<string, object> {
				{ "email", email },
				{ "password", password }
			};
			await RegisterAsync(email, password, parameters);
		}

		/// <summary>
		/// Uses an API client built from RootApiUri with a null second argument; only HttpException
		/// is wrapped with reason Register, and other failures pass through. On success the email
		/// is used as the username for the login that follows.
		/// </summary>
		public async Task RegisterAsync(string email, string password, IDictionary<string, object> parameters)
		{
			using (var client = new DjangoApiClient<TUserProfile>(RootApiUri, null))
			{
				try
				{
					await LogoutAsync();
					await client.PostNewUserAsync(parameters);
				}
				catch (HttpException httpEx)
				{
					throw new DjangoUserManagerException(DjangoUserManagerException.ReasonType.Register, httpEx.StatusCode, httpEx.ResponseMessage, "Cannot Register", httpEx);
				}
			}

			// if no error occurred, we are registered, now login
			await LoginAndGetCurrentUserAsync(email, password);
		}

		/// <summary>
		/// Virtual; an override that skips base leaves the profile file and CurrentUser in place.
		/// </summary>
		public virtual async Task LogoutAsync()
		{
			await OAuthService.LogoutCurrentAccountAsync();

			// delete json file
			RemoveUserProfile();
		}

		/// <summary>
		/// Serializing and writing run on the thread pool; a failure surfaces from the await
		/// wrapped with reason UserProfileSerialization.
		/// </summary>
		async Task SaveUserProfileAsync(TUserProfile userProfile)
		{
			await Task.Run(() =>
			{
				try
				{
					// save data into json file
					string serialData = JsonConvert.SerializeObject(userProfile);
					SaveAndLoadFile.SaveText(UserFileName, serialData);
				}
				catch (Exception e)
				{
					throw new DjangoUserManagerException(DjangoUserManagerException.ReasonType.UserProfileSerialization, HttpStatusCode.BadRequest, "", "Cannot Save User", e);
				}
			});
		}

		async Task<TUserProfile> LoadLocalUserProfileAsync()
		{
			return await JsonHelper.DeserializeObjectFromFileAsync<TUserProfile>(UserFileName);
		}

		void RemoveUserProfile()
		{
			SaveAndLoadFile.RemoveFile(UserFileName);
			// Assigning null raises CurrentUserUpdated, so listeners learn of the logout.
			CurrentUser = null;
		}
	}


	public class DjangoUserManagerException : HttpException
	{
		public enum ReasonType : int
		{
			Unhandled = 0,
			AvatarUpdate = 1,
			UserProfileSerialization = 2,
			Register = 3
		}
		public string ErrorMessage
		{
			get
			{
				// Falls back to DetailMessage when ResponseObject is null or its "error" value is
				// empty; e.g. a body {"error": "x"} gives "x".
				string message = ResponseObject?["error"].ValueOrDefault<string>();
				if (string.IsNullOrEmpty(message))
				{
					message = DetailMessage;
				}
				return message;
			}
		}

		public string ErrorDescriptionMessage
		{
			get
			{
				// Same fallback as ErrorMessage, reading "error_description" instead.
				string message = ResponseObject?["error_description"].ValueOrDefault<string>();
				if (string.IsNullOrEmpty(message))
				{
					message = DetailMessage;
				}
				return message;
			}
		}

		/// <summary>
		/// Settable after construction, so a caller can change it on a caught exception.
		/// </summary>
		public ReasonType Reason { get; set; }

		public DjangoUserManagerException(ReasonType reason, HttpStatusCode statusCode, string responseMessage) : base(statusCode, responseMessage)
		{
			Initialize(reason);
		}

		public DjangoUserManagerException(ReasonType reason, HttpStatusCode statusCode, string responseMessage, string message) : base(statusCode, responseMessage, message)
		{
			Initialize(reason);
		}

		public DjangoUserManagerException(ReasonType reason, HttpStatusCode statusCode, string responseMessage, string message, Exception innerException) : base(statusCode, responseMessage, message, innerException)
		{
			Initialize(reason);
		}

		/// <summary>
		/// Shared by all three constructors so each one sets Reason the same way.
		/// </summary>
		void Initialize(ReasonType reason)
		{
			Reason = reason;
		}
	}

}
