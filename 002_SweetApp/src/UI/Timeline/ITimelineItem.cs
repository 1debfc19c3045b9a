using System;
using SweetApp.Model.Contents;
using SweetApp.Model.Sweets;
using SweetApp.Model.Users;
using SweetApp.UI.Recipient;

namespace SweetApp.UI.Timeline
{
    /// <summary>
    /// Common interface between sweetitem and othersweetsitem
    /// Server model
    /// </summary>
    public interface ITimelineItem
    {
        /// <summary>
        /// Gets the user who asked the question. Can be fake for othersweetitem.
        /// </summary>
        UserProfilePublic Applicant { get; }

        /// <summary>
        /// Gets the timeline date
        /// </summary>
        DateTimeOffset DateOffset { get; }

        /// <summary>
        /// Gets the type of the timeline item
        /// </summary>
        TimelineItemType TimelineType { get; }

        /// <summary>
        /// Gets the 'content' object placeholder depending of the sweet type
        /// </summary>
        IContent Content { get; }

        /// <summary>
        /// Gets the legend of the image (mostly for accessibility purpose)
        /// </summary>
        string Annotation { get; }

        /// <summary>
        /// Whether the user can evaluate the sweet answer or not
        /// </summary>
        bool CanEvaluate { get; }

        /// <summary>
        /// Whether the user can answer about
        /// </summary>
        bool CanAnswer { get; }

        /// <summary>
        /// Whether the user can submit a report about
        /// </summary>
        bool CanBeReported { get; }

        /// <summary>
        /// Four possibility : answer / evaluate / follow answer / follow evaluation
        /// </summary>
        bool ShowButtons { get; }

        /// <summary>
        /// Gets the current global rating of the answer.
        /// </summary>
        decimal? GlobalMark { get; }

        /// <summary>
        /// Gets the current "my" rating of the answer.
        /// </summary>
        int? MyMark { get; }

        /// <summary>
        /// Gets the current number of rating.
        /// </summary>
        int? NbMarks { get; }

        int GetMessagesNumber();

        /// <summary>
        /// Whether to show visibility at the bottom of the item or not.
        /// </summary>
        bool ShowVisibility { get; }

        /// <summary>
        /// Gets the recipient of the current timeline item.
        /// </summary>
        IRecipientItem TimelineRecipient { get; }

        /// <summary>
        /// Gets whether to show additional action in the timeline or not, as requested by the current user.
        /// </summary>
        bool ShowAdditionalAction { get; }

        /// <summary>
        /// Allow to ask for update
        /// </summary>
        event EventHandler<EventArgs> Updated;
    }
}
