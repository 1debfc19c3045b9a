/*
 * Binds notifications to RecyclerView rows. NotificationsAdapter keeps its own list, changed only
 * through Clear and AddRange, and each of these redraws the whole list. It creates one
 * NotificationItemHolder per row view, and each holder forwards a row tap, with its adapter
 * position and bound notification, through the adapter's ItemClick. A holder's Bind renders the
 * description, the day, the time, a typeface for the read or unread state, and the sender's
 * avatar.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using TordaRix.Droid;
using TordaRix.Droid.UI;
using SweetApp.Model.Notifications;

namespace SweetApp.Droid
{
	public class NotificationsAdapter : RecyclerView.Adapter
	{
		public Context Context
		{
			get;
			set;
		}

		/// <summary>
		/// The row source; positions given to OnBindViewHolder index straight into this list.
		/// </summary>
		IList<Notification> _notifications = new List<Notification>();

		public NotificationsAdapter (Context context)
		{
			Context = context;
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder (ViewGroup parent, int viewType)
		{
			var itemView = LayoutInflater.From (parent.Context).Inflate (Resource.Layout.NotificationItemView, parent, false);

			var vh = new NotificationItemHolder (Context, itemView);
            // Holder taps are relayed through ItemClick; the null-conditional call drops taps when
            // nobody has subscribed.
            vh.Click += (object sender, AdapterItemClickEventArgs<Notification> e) =>
			{
                ItemClick?.Invoke(sender, e);
			};

			return vh;
		}

		public override void OnBindViewHolder (RecyclerView.ViewHolder holder, int position)
		{
			// OnCreateViewHolder creates every holder as a NotificationItemHolder, so this cast
			// holds for any view type.
			var notificationHolder = holder as NotificationItemHolder;
            notificationHolder.Bind (_notifications [position]);
		}

		public override int ItemCount => _notifications.Count;

		public void Clear ()
		{
			_notifications.Clear ();
			NotifyDataSetChanged ();
		}

		public void AddRange (IEnumerable<Notification> data)
		{
			_notifications.AddRange (data);
			NotifyDataSetChanged ();
		}

		/// <summary>
		/// A public delegate field rather than an event, so subscribers attach with += on the field
		/// directly.
		/// </summary>
		public EventHandler<AdapterItemClickEventArgs<Notification>> ItemClick;
	}

    public class NotificationItemHolder : RecyclerView.ViewHolder
    {
        private Notification _item;
        private TintCircleImageView _avatarImageView;
        private TintTextView _nameTextView;
        private TintTextView _dateTextView;
        private TintTextView _timeTextView;

		public Context Context
		{
			get;
			set;
		}

		public NotificationItemHolder (Context context, View itemView) : base (itemView)
		{
			Context = context;

            _avatarImageView = itemView.FindViewById<TintCircleImageView> (Resource.Id.avatarImageView);
            _nameTextView = itemView.FindViewById<TintTextView> (Resource.Id.nameTextView);
            _dateTextView = itemView.FindViewById<TintTextView>(Resource.Id.dateTextView);
            _timeTextView = itemView.FindViewById<TintTextView>(Resource.Id.timeTextView);

            ItemView.Click += (object sender, EventArgs e) =>
            {
                // AdapterPosition is read at tap time, so it gives the row's current position, not
                // the one it had at bind.
                Click?.Invoke(sender, new AdapterItemClickEventArgs<Notification>(AdapterPosition, _item));
            };
        }

        public void Bind (Notification item)
        {
            // Skips the whole bind when the holder already shows an item equal to this one,
            // keeping its current texts, typefaces and avatar request.
            if (_item != null && _item.Equals(item))
            {
                return;
            }

			_item = item;
			
            _nameTextView.Text = _item.Description;

            var localDate = _item.CreatedLocalDate.Date;

            // Today's items show the localized today string; others use "M", the current culture's
            // month-and-day pattern.
            if (localDate.Equals(DateTime.Today))
            {
                _dateTextView.SetText (Resource.String.today);
            }
            else
            {
                _dateTextView.Text = localDate.ToString("M");
            }
            
            // "t" is the culture's short time pattern.
            _timeTextView.Text = _item.CreatedLocalDate.ToString("t");

            // Read items use a light typeface and unread ones a medium typeface; this is the only
            // read-state cue in the row.
            if (_item.AckDateOffset.HasValue)
            {
                _nameTextView.Typeface = Typeface.Create("sans-serif-light", TypefaceStyle.Normal);
                _dateTextView.Typeface = Typeface.Create("sans-serif-light", TypefaceStyle.Normal);
                _timeTextView.Typeface = Typeface.Create("sans-serif-light", TypefaceStyle.Normal);
            }
            else
            {
                _nameTextView.Typeface = Typeface.Create("sans-serif-medium", TypefaceStyle.Normal);
                _dateTextView.Typeface = Typeface.Create("sans-serif-medium", TypefaceStyle.Normal);
                _timeTextView.Typeface = Typeface.Create("sans-serif-medium", TypefaceStyle.Normal);
            }

            // The avatar loads in the background with defaultAvatar and the gold color resource
            // passed along; Forget means Bind does not wait for it.
            _avatarImageView.SetImageUrlAsync (Context, Resource.Drawable.defaultAvatar, Resource.Color.gold, item.Sender.AvatarUrl).Forget();
        }

		public EventHandler<AdapterItemClickEventArgs<Notification>> Click;
	}
}
