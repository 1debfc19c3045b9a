/*
 * Kinds of timeline item; 1 through 6 share their numbers with SweetType, and NAS adds 7.
 */
namespace SweetApp.UI.Timeline
{
    public enum TimelineItemType
    {
        Gif = 1,
        Photo = 2,
        Link = 3,
        Emoji = 4,
        Quote = 5,
        Text = 6,
        NAS = 7
    }
}
