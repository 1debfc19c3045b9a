/*
 * A timeline row holder for NAS items. It shows the applicant's avatar and name, the time of day
 * with the date added for earlier days, an optional recipient visibility badge, and a clip image
 * mirrored according to IsPair. Tapping the boost area raises BoostClick with the current adapter
 * position and item. Refresh catches any exception and writes it to the console.
 */
using System;
using Android.Content;
using Android.Views;
using TordaRix.Droid;
using TordaRix.Droid.UI;
using SweetApp.UI.Timeline;
using System.Threading.Tasks;

namespace SweetApp.Droid.Timeline
{
	public class TimelineNASViewHolder : TimelineBaseViewHolder
	{
		/// <summary>
		/// A public delegate field; the null-conditional call skips it when nobody has subscribed.
		/// </summary>
		public EventHandler<AdapterItemClickEventArgs<ITimelineItem>> BoostClick;

        private TintImageView _clipImageView;
        private TintCircleImageView _avatarImageView;
		private TintTextView _nameTextView;
		private TintTextView _dateTextView;
        private TintCircleImageView _visibilityImageView;
		private ViewGroup _boostButtonView;

		public TimelineNASViewHolder (Context context, View itemView) : base (context, itemView)
		{
            _clipImageView = itemView.FindViewById<TintImageView>(Resource.Id.clipImageView);
            _avatarImageView = itemView.FindViewById<TintCircleImageView> (Resource.Id.avatarImageView);
            _nameTextView = itemView.FindViewById<TintTextView> (Resource.Id.nameTextView);
            _dateTextView = itemView.FindViewById<TintTextView> (Resource.Id.dateTextView);
            _visibilityImageView = itemView.FindViewById<TintCircleImageView> (Resource.Id.visibilityImageView);
            _boostButtonView = itemView.FindViewById<ViewGroup> (Resource.Id.boostButton);

			_boostButtonView.Click += (object sender, EventArgs e) =>
			{
                BoostClick?.Invoke (sender, new AdapterItemClickEventArgs<ITimelineItem>(AdapterPosition, Item));
			};
		}

        public async override Task Refresh()
        {
            try
            {
                _avatarImageView.SetImageUrlAsync(Context, Resource.Drawable.defaultAvatar, Resource.Color.gold, Item.Applicant.AvatarUrl).Forget();

                _nameTextView.Text = Item.Applicant.FullName;
                // Shows the short "t" time first; for any day other than today a second line adds
                // the date as day, abbreviated month and year.
                _dateTextView.Text = Item.DateOffset.LocalDateTime.ToString("t");
                if (!(DateTime.Now.Date.Equals(Item.DateOffset.LocalDateTime.Date)))
                {
                    _dateTextView.Text += "\n" + Item.DateOffset.LocalDateTime.ToString("dd MMM yyyy");
                }

                // The badge shows only when the item asks for visibility and has a recipient;
                // otherwise it is set to Gone and takes no space.
                if (Item.ShowVisibility && Item.TimelineRecipient != null)
                {
                    _visibilityImageView.Visibility = ViewStates.Visible;
                    _visibilityImageView.SetRecipientImageUrlAsync(
                        Context,
                        Resource.Drawable.defaultAvatar,
                        Resource.Color.gold,
                        Item.TimelineRecipient).Forget();
                }
                else
                {
                    _visibilityImageView.Visibility = ViewStates.Gone;
                }

                // A ScaleX of -1 mirrors the clip image horizontally for rows that are not a pair;
                // 1 draws it unchanged.
                _clipImageView.ScaleX = IsPair ? 1 : -1;

                // Awaits a finished task; the rest of Refresh is synchronous, and the image loads
                // are not awaited.
                await Task.FromResult(0);
            }
            catch (Exception ex)
            {
                // Any exception, for example from a null Item or Applicant, is only written to the
                // console; Bind starts Refresh unawaited through Forget.
                Console.WriteLine(ex);
            }
        }
    }
}
