using Android.Content;
using Android.Views;
using TordaRix.Droid;
using Newtonsoft.Json;
using SweetApp.Api;
using SweetApp.Model.Contents;
using SweetApp.UI.Timeline;

namespace SweetApp.Droid.Timeline
{
	public static class TimelineItemHelper
	{
		public static ITimelineContentViewHolder GetTimelineContentView(this ITimelineItem item, Context context)
		{
			switch (item.TimelineType)
			{
				case TimelineItemType.Text:
					var textContentView = new TextContentView(context);
					return textContentView;
				case TimelineItemType.Photo:
					var photoContentView = new PhotoContentView(context);
					return photoContentView;
				case TimelineItemType.Gif:
					var gifContentView = new GifContentView(context);
					return gifContentView;
				case TimelineItemType.Emoji:
					var emojiContentView = new EmojiContentView(context);
					return emojiContentView;
				case TimelineItemType.Quote:
					var quoteContentView = new QuoteContentView(context);
					return quoteContentView;
				case TimelineItemType.Link:
					var linkContentView = new LinkContentView(context);
					return linkContentView;

				default:
					return null;
			}
		}
	}
}
