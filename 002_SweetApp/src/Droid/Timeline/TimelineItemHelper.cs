/*
 * Extension that creates a new content view matching an item's TimelineType (text, photo, gif,
 * emoji, quote or link). Any other type, such as NAS, gets null, and the caller then adds no
 * content view.
 */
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
					return new TextContentView(context);
				case TimelineItemType.Photo:
					return new PhotoContentView(context);
				case TimelineItemType.Gif:
					return new GifContentView(context);
				case TimelineItemType.Emoji:
					return new EmojiContentView(context);
				case TimelineItemType.Quote:
					return new QuoteContentView(context);
				case TimelineItemType.Link:
					return new LinkContentView(context);

				default:
					return null;
			}
		}
	}
}
