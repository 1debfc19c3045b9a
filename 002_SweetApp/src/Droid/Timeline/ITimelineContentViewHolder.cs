using System.Linq;
using System.Threading.Tasks;
using Android.Views;

namespace SweetApp.Droid.Timeline
{
    public interface ITimelineContentViewHolder
    {
        /// <summary>
        /// Internal holder of the view
        /// </summary>
        /// <param name="item">The item to bind the subtype on</param>
        /// <param name="showAdditionalAction">Which option to specify for some item subtype (to avoid duplicate)</param>
        System.Threading.Tasks.Task BindAsync(SweetApp.UI.Timeline.ITimelineItem item, bool showAdditionalAction);

        /// <summary>
        /// Get the view registered
        /// </summary>
        View View { get; }

        /// <summary>
        /// Some subtype inherit from a common subtypeview object, and inside this one, the subtype place will be saved to be override.
        /// This method is called to remove in this case this margin
        /// </summary>
        void RemoveBottomMarginIfNeeded();
    }
}
