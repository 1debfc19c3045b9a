/*
 * Holds a current timeline item and a current long-press completion, both read and write.
 */
using Android.Widget;
using SweetApp.UI.Timeline;

namespace SweetApp.Droid.Timeline
{
    public interface ILongPressContainer
    {
        TimelineAdapter.LongPressCompletion CurrentLongPressCompletion { get; set; }
        ITimelineItem CurrentItem { get; set; }
    }
}
