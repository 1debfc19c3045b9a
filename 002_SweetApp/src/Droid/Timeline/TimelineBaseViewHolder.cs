/*
 * A base class for timeline row holders. Bind stores the item and whether the row is a pair, then
 * starts the subclass's Refresh without awaiting it.
 */
using System.Threading.Tasks;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using SweetApp.UI.Timeline;

namespace SweetApp.Droid.Timeline
{
    public abstract class TimelineBaseViewHolder : RecyclerView.ViewHolder
    {
        public Context Context { get; set; }
        public ITimelineItem Item { get; set; }
        public bool IsPair { get; set; }

        public TimelineBaseViewHolder(Context context, View itemView) : base(itemView)
        {
            Context = context;
        }

        public void Bind(ITimelineItem item, bool isPair)
        {
            Item = item;
            IsPair = isPair;
            Refresh().Forget();
        }

        private void HandleUpdated(object sender, System.EventArgs e)
        {
            Refresh().Forget();
        }

        /// <summary>
        /// Subclasses draw the row from Item and IsPair.
        /// </summary>
        public abstract Task Refresh();
    }
}
