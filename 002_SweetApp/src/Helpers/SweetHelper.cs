/*
 * Builds new sweets of each content type and sends them to the server on behalf of the signed-in
 * user. Every factory goes through InstantiateNewSweet, so each new sweet carries the current user
 * as applicant and the creation time. PostAsync and PostAnswerAsync then share the same sequence:
 * copy the recipient's audience onto the sweet, upload any photo bytes, post the sweet, and
 * refresh the cached timeline and own-sweet list. CurrentUserManager.Instance supplies both the
 * user and the authenticated client throughout.
 */
using GiphyDotNet.Model.GiphyImage;
using SweetApp.Api;
using SweetApp.Model.Contents;
using SweetApp.Model.Sweets;
using System;
using System.Threading.Tasks;
using SweetApp.UI.Recipient;

namespace SweetApp.Helpers
{
	public static class SweetHelper
	{
        #region new sweet

        /// <summary>
        /// The factories below never pass a parentID, so their sweets start with a null ParentID.
        /// </summary>
        private static Sweet InstantiateNewSweet(SweetType type, int? parentID = null)
        {
			
			return new Sweet
			{
				Applicant = CurrentUserManager.Instance.CurrentUser,
				DateOffset = DateTimeOffset.Now,
				ParentID = parentID,
				Type = type
			};
		}

		/// <summary>
		/// Each New* factory sets Type and Content together, so a sweet's Type always matches its
		/// content class.
		/// </summary>
		public static Sweet NewText(string text)
		{
            Sweet sweet = InstantiateNewSweet(SweetType.Text);
			
            sweet.Content = new ContentText(text);

			return sweet;
		}

		public static Sweet NewPhoto(byte[] photoData)
		{
			Sweet sweet = InstantiateNewSweet(SweetType.Photo);
			
            sweet.Content = new ContentPhoto(photoData);
			
            return sweet;
		}

		public static Sweet NewGif(Data gifData)
		{
			Sweet sweet = InstantiateNewSweet(SweetType.Gif);

			sweet.Content = new ContentGif(gifData);
			
            return sweet; 
		}

		public static Sweet NewQuote(ContentQuote quote)
		{
            Sweet sweet = InstantiateNewSweet(SweetType.Quote);
			
            sweet.Content = quote;
			
            return sweet;
		}

		public static Sweet NewEmoji(ContentEmoji emoji)
		{
			Sweet sweet = InstantiateNewSweet(SweetType.Emoji);
			
            sweet.Content = emoji;
			
            return sweet;
		}

		public static Sweet NewLink(ContentLink link)
		{
			Sweet sweet = InstantiateNewSweet(SweetType.Link);
			sweet.Content = link;
			return sweet;
		}

		#endregion

		/// <summary>
		/// Returns false when no user is signed in; otherwise the result comes from the current
		/// user's Equals against the sweet's Applicant.
		/// </summary>
		public static bool IsMine(this BaseSweet sweet)
		{
            return CurrentUserManager.Instance.CurrentUser != null && CurrentUserManager.Instance.CurrentUser.Equals(sweet.Applicant);
		}

        /// <summary>
        /// Changes the caller's sweet in place (Visibility, Receivers and, for photos, Content)
        /// before posting it. The server's copy is returned, not the argument.
        /// </summary>
        public static async Task<Sweet> PostAsync(this Sweet sweet, IRecipientItem recipient)
        {
			sweet.Visibility = recipient.Visibility;
			sweet.Receivers = recipient.Recipients;

			// The using block disposes the client once the post and both refreshes have finished,
			// or when any of them throws.
			using (ApiClient client = await CurrentUserManager.Instance.NewAuthenticatedClientAsync())
			{
				// Potential post explicit photo object before posting the sweet.
				if (sweet.Type == SweetType.Photo)
				{
					var photo = sweet.Content as ContentPhoto;
					if (photo != null)
						sweet.Content = await client.PostSweetPhotoAsync(photo.Data);
				}

                // A failed photo upload throws before this line, so no sweet is posted without its
                // photo.
                Sweet newSweet = await client.PostSweetAsync(sweet);

				// The timeline is reset, not merged, so the newly posted sweet appears from a
				// fresh load.
				await CurrentUserManager.Instance.UpdateBaseTimelineAsync(CurrentUserManager.UpdateTimelineMode.Reset);
				await CurrentUserManager.Instance.UpdateMySweetsAsync(1);

				return newSweet;
			}
		}	

		/// <summary>
		/// Follows the same steps as PostAsync, but the sweet is sent as an answer under
		/// sweetParent.ID.
		/// </summary>
		public static async Task<Sweet> PostAnswerAsync(this SweetParent sweetParent, Sweet sweet,IRecipientItem recipient)
        {
			sweet.Visibility = recipient.Visibility;
			sweet.Receivers = recipient.Recipients;

			using (ApiClient client = await CurrentUserManager.Instance.NewAuthenticatedClientAsync())
			{
				// Potential post explicit photo object before posting the sweet.
				if (sweet.Type == SweetType.Photo)
				{
					var photo = sweet.Content as ContentPhoto;
					if (photo != null)
						sweet.Content = await client.PostSweetPhotoAsync(photo.Data);
				}

                Sweet newSweet = await client.PostSweetAnswerAsync(sweetParent.ID, sweet);

				await CurrentUserManager.Instance.UpdateBaseTimelineAsync(CurrentUserManager.UpdateTimelineMode.Reset);
				await CurrentUserManager.Instance.UpdateMySweetsAsync(1);

				return newSweet;
			}
		}
	}
}
