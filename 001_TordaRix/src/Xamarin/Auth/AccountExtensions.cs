using System.Net.Http.Headers;

namespace Xamarin.Auth
{
	/// <summary>
	/// Extensions methods to return an Account info
	/// </summary>
	public static class AccountExtensions
	{
		/// <summary>
		/// Return header for DRF OAuth2 Authentication
		/// </summary>
		/// <returns>The header of the Bearer Authorization.</returns>
		/// <param name="account">Account.</param>
		public static AuthenticationHeaderValue GetAuthorizationBearerHeader(this Account account)
		{
			string token = null;

			if(account != null)
			{
				if(account.Properties.TryGetValue("access_token", out token))
				{
					return new AuthenticationHeaderValue("Bearer", token);
				}
			}
			return null;
		}

		/// <summary>
		/// Return access_token of Account for OAuth2
		/// </summary>
		public static string GetAccessToken(this Account account)
		{
			string access_token;
			if(!account.Properties.TryGetValue("access_token", out access_token))
				access_token = "";

			return access_token;
		}

		/// <summary>
		/// Return refresh_token of Account for OAuth2
		/// </summary>
		public static string GetRefreshToken(this Account account)
		{
			string refresh_token;
			if(!account.Properties.TryGetValue("refresh_token", out refresh_token))
				refresh_token = "";

			return refresh_token;
		}
	}
}
