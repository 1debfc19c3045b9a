/*
 * Gathers the backend base address, the OAuth token routes and sign-in client settings, and the
 * API root address as constants and static read-only values.
 */
using System;

namespace SweetApp.Api
{
	public static class Config 
	{
		public static readonly string BaseUrlStr = (Environment.GetEnvironmentVariable("SWEETAPP_BASE_URL") ?? "https://www.service.example/").TrimEnd('/') + "/";
		public static readonly Uri BaseUri = new Uri(BaseUrlStr);

		public static class OAuth
		{
			public const string AccessTokenRoute = "o/token";
			public const string ConvertTokenRoute = "social-o/convert-token";

			public const string ClientSecret = "YOUR_CLIENT_SECRET";
			public const string ClientId = "YOUR_CLIENT_ID";

			public const string ServiceId = "sweetapp";

			public const string FBClientId = "YOUR_FACEBOOK_APP_ID";

			public const string GoogleClientId = "YOUR_GOOGLE_CLIENT_ID";

			public static readonly Uri RootUri = new Uri(BaseUrlStr);

			public static readonly Uri FBRedirectUri = new Uri("https://www.facebook.com/connect/login_success.html");
			public static readonly Uri GoogleRedirectUri = new Uri("com.sweetapp.app:/oauth2redirect");

			/// <summary>
			/// Unlike the constants, this field is writable and can be assigned at run time.
			/// </summary>
			public static string KeyChainAccessGroup = String.Empty;
		}

		public static class Api
		{
			/// <summary>
			/// The trailing slash makes relative paths resolved against this Uri append to it
			/// rather than replace its last segment.
			/// </summary>
			public static readonly Uri RootUri = new Uri ($"{BaseUrlStr}api/");
		}
	}
}
