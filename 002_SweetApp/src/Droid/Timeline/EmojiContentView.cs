/*
 * Shows an emoji entry in the timeline: it inflates the emoji layout into itself and, when bound,
 * loads the emoji image from its URL into the image view.
 */
using System.Threading.Tasks;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using TordaRix.Droid;
using TordaRix.Droid.UI;
using SweetApp.Api;
using SweetApp.Model.Contents;
using SweetApp.UI.Timeline;

namespace SweetApp.Droid.Timeline
{
	public class EmojiContentView : SlidingLinearLayout, ITimelineContentViewHolder
	{
		public EmojiContentView(Context context) : base(context)
		{
			Initialize();
		}

		public EmojiContentView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Initialize();
		}

		public EmojiContentView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
			Initialize();
		}


		TintImageView _imageView;


		void Initialize()
		{
			LayoutInflater.From(Context).Inflate(Resource.Layout.content_emoji, this);

			_imageView = FindViewById<TintImageView>(Resource.Id.imageView);
		}

		public View View => this;

		/// <summary>
		/// A null item throws; content that is not a ContentEmoji leaves the image view as it was,
		/// so a recycled view keeps its old image.
		/// </summary>
		public async Task BindAsync(ITimelineItem item, bool showAdditionalAction)
		{
			if (item == null)
				throw new System.ArgumentNullException(nameof(item));

			if (item.Content is ContentEmoji emoji)
				await BitmapHelper.SetImageUrlAsync(_imageView, emoji.URL);
		}

		/// <summary>
		/// Emoji content draws no bottom margin, so there is nothing to remove.
		/// </summary>
		public void RemoveBottomMarginIfNeeded()
		{
		}
	}
}
