/*
 * Resolves an IRecipientItem's picture for Android views. Local items name a drawable resource in
 * ImageDescription, and other items treat it as an image URL. GetImage returns a Bitmap
 * synchronously. SetRecipientImageUrlAsync fills a circular view, with placeholder, tint and
 * border fallbacks.
 */
using System;
using TordaRix.Droid;
using Android.Graphics;
using Android.Content;
using TordaRix.Droid.UI;
using System.Threading.Tasks;
using SweetApp.UI.Recipient;
using Refractored;

namespace SweetApp.Droid
{
	public static class IRecipientItemExtensions
	{
		/// <summary>
		/// Remote images are fetched synchronously on the calling thread. A local name with no
		/// matching drawable gives resource id 0.
		/// </summary>
		public static Bitmap GetImage(this IRecipientItem item, Context context)
		{
			Bitmap bmp = null;
			if (item.IsLocal)
			{
				var res = context.Resources;
				var id = res.GetIdentifier(item.ImageDescription, "drawable", context.PackageName);
				bmp = BitmapFactory.DecodeResource(res, id);
			}
			else
			{
				var tokenSource = new System.Threading.CancellationTokenSource();
				bmp = BitmapHelper.GetBitmapFromUrl(item.ImageDescription, tokenSource.Token);
			}
			return bmp;
		}

		public static async Task SetRecipientImageUrlAsync(this TintCircleImageView view, Context context, int placeholderId, int tintId, IRecipientItem item)
		{
			if (view == null)
				throw new ArgumentNullException(nameof(view));

			// One dp converted to pixels, used as the border width (for example 3 px at density
			// 3.0).
			int px = (int)Android.Util.TypedValue.ApplyDimension(
				Android.Util.ComplexUnitType.Dip, 1, context.Resources.DisplayMetrics);

			if (item == null)
			{
				view.SetImageResource(placeholderId, tintId);
				view.BorderWidth = px;
				return;
			}

			try
			{

				if (item.IsLocal)
				{
					var res = context.Resources;
					var id = res.GetIdentifier(item.ImageDescription, "drawable", context.PackageName);
					// An unknown drawable name gives id 0, which falls back to the placeholder.
					// Local images get no border.
					if (id == 0)
						id = placeholderId;
					view.SetImageResource(id, tintId);
					view.BorderWidth = 0;
				}
				else
				{
					// The tint is applied before loading so the placeholder shows tinted. It is
					// cleared on success so the loaded photo appears untinted.
					view.SetDrawableTintList(tintId);
					var success = await view.SetImageUrlAsync(context, placeholderId, item.ImageDescription);
					if (success)
					{
						view.DrawableTintList = null;
						view.BorderWidth = px;
					}
					else
					{
						view.SetDrawableTintList(tintId);
						view.BorderWidth = px;
					}
				}

			}
			catch (Exception ex)
			{
				System.Console.WriteLine(ex);
				view.SetImageResource(placeholderId, tintId);
				view.BorderWidth = px;
			}
		}
	}
}
