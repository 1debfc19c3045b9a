/*
 * Shows the current user's notifications in a RecyclerView and lets the user mark them all read,
 * delete them all, pull to refresh, or open one. The data lives in CurrentUserManager.Instance.
 * ReloadData copies its Notifications into NotificationsAdapter on the UI thread and sets the
 * empty view and the toolbar buttons. Refresh asks the server for notifications through ApiHelper.
 * ReloadData runs on each OnResume and on every CurrentUserUpdated event, which is subscribed only
 * between OnResume and OnPause. Tapping an item stamps AckDateOffset, saves, and opens either a
 * profile or a sweet details screen depending on the notification type.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.OS;
using Android.Views;
using Android.App;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Support.V4.Widget;
using Android.Widget;
using SweetApp.Api;
using SweetApp.Droid.Friends;
using SweetApp.Droid.SweetDetails;
using SweetApp.Model.Notifications;
using TordaRix.Droid;
using TordaRix.Droid.UI;
using Notification = SweetApp.Model.Notifications.Notification;

namespace SweetApp.Droid
{
	[Activity (WindowSoftInputMode = SoftInput.AdjustPan,
	           ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	public class NotificationsActivity : Activity
	{
        private SwipeRefreshLayout _swipeContainer;
		private RecyclerView _recyclerView;
		private RecyclerView.LayoutManager _layoutManager;
        private NotificationsAdapter _adapter;
		private TintTextView _noContentView;
		private TintButton _cancelButton;
		private TintImageButton _readAllButton;
		private TintImageButton _deleteAllButton;
		/// <summary>
		/// The last tapped notification, assigned in the item click handler before it is saved and
		/// opened.
		/// </summary>
		private Notification _currentSelection;

		/// <summary>
		/// The intent carries no extras; the screen reads everything from CurrentUserManager.
		/// </summary>
		public static Intent CreateIntent (Context context)
		{
			return new Intent (context, typeof(NotificationsActivity));
		}

		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);

			SetContentView (Resource.Layout.NotificationsActivity);

            _readAllButton = FindViewById<TintImageButton> (Resource.Id.readAllButton);
            // Stamps each notification whose AckDateOffset is empty with the current time and
            // redraws only those rows. Index i doubles as the adapter position, which matches as
            // long as the adapter was last filled from this same array by ReloadData. The button
            // state is set before the save is awaited, so it reflects the change at once.
            _readAllButton.Click += async (object sender, EventArgs e) =>
            {
                for (var i = 0; i < CurrentUserManager.Instance.Notifications.Length; i++)
                {
                    var notification = CurrentUserManager.Instance.Notifications[i];
                    if (!notification.AckDateOffset.HasValue)
                    {
                        notification.AckDateOffset = DateTimeOffset.Now;
                        _adapter.NotifyItemChanged(i);
                    }
                }

                _readAllButton.Enabled = CurrentUserManager.Instance.HasUnreadNotification;
                await CurrentUserManager.Instance.SaveNotificationsAsync();
            };
            // Both toolbar buttons start disabled; ReloadData enables them once data is shown.
            _readAllButton.Enabled = false;

            _deleteAllButton = FindViewById<TintImageButton>(Resource.Id.deleteAllButton);
            // Clears notifications through CurrentUserManager, then rebuilds the list from
            // whatever Notifications holds afterwards, which also resets the empty view and the
            // button states.
            _deleteAllButton.Click += async (object sender, EventArgs e) =>
            {
                await CurrentUserManager.Instance.CleanNotificationsAsync();

                ReloadData();
            };
            _deleteAllButton.Enabled = false;

            _cancelButton = FindViewById<TintButton>(Resource.Id.cancelButton);
            _cancelButton.Click += (object sender, EventArgs e) =>
            {
                OnBackPressed();
            };
            
            _swipeContainer = FindViewById<SwipeRefreshLayout>(Resource.Id.contactsSwipeContainer);
            _swipeContainer.SetColorSchemeResources (Resource.Color.grey, Resource.Color.grey_transparent);
            // Pull to refresh fetches without a HUD; the swipe spinner is the progress indicator,
            // and Refresh turns it off at the end.
            _swipeContainer.Refresh += (object sender, EventArgs e) =>
			{
                Refresh(false).Forget();
			};

            _recyclerView = FindViewById<RecyclerView> (Resource.Id.recyclerView);
			_layoutManager = new LinearLayoutManager (this);
			_recyclerView.SetLayoutManager (_layoutManager);

            _adapter = new NotificationsAdapter(this);
			// Marks the tapped notification read and saves before navigating. Lili and NASChanged
			// open the sender's public profile. Every other type opens sweet details for the
			// attached sweet, so those types need a non-null Sweet. The row is redrawn afterwards
			// so its typeface can switch to the read style.
			_adapter.ItemClick += async (object sender, AdapterItemClickEventArgs<Notification> e) =>
			{
                _currentSelection = e.Item;
                _currentSelection.AckDateOffset = DateTimeOffset.Now;
                await CurrentUserManager.Instance.SaveNotificationsAsync();

                Intent intent = null;

                if (_currentSelection.Type == NotificationType.Lili ||
                    _currentSelection.Type == NotificationType.NASChanged)
                {
                    intent = PublicProfileActivity.CreateIntent(this, _currentSelection.Sender);
                }
                else
                {
                    // The details screen reads the sweet from the pool, which holds the loaded timeline only.
                    CurrentUserManager.Instance.UpdateSweet(_currentSelection.Sweet);
                    intent = SweetDetailsActivity.CreateIntent(this, _currentSelection.Sweet.ID);
                }

                if (intent != null)
                {
                    StartActivity(intent);
                }

                _adapter.NotifyItemChanged(e.Position);
			};
            _recyclerView.SetAdapter (_adapter);
			
			_noContentView = FindViewById<TintTextView> (Resource.Id.noContentView);
            
            // Fetches from the server on open only when nothing is cached; otherwise the cached
            // list is shown by ReloadData in OnResume.
            var notifications = CurrentUserManager.Instance.Notifications;
            if (notifications.IsNullOrEmpty())
            {
                Refresh(false).Forget();
            }
		}

		protected override void OnResume ()
		{
			base.OnResume ();

            // Added here and removed in OnPause, so the handler fires only while the screen is in
            // the foreground, and each resume adds exactly one subscription.
            CurrentUserManager.Instance.CurrentUserUpdated += CurrentUserUpdated;
			ReloadData ();
		}

		protected override void OnPause ()
		{
			base.OnPause ();

            CurrentUserManager.Instance.CurrentUserUpdated -= CurrentUserUpdated;
        }

        private void CurrentUserUpdated(object sender, EventArgs e)
        {
            ReloadData();
        }

		/// <summary>
		/// showHud chooses between a full HUD and none; both callers here pass false. The empty
		/// view is hidden while loading, and this method does not call ReloadData itself.
		/// </summary>
		private async Task Refresh (bool showHud)
		{
            _noContentView.Visibility = ViewStates.Gone;

			await ApiHelper.ProcessWSCall(this, showHud ? ApiHelper.HudShowOption.All : ApiHelper.HudShowOption.None, "", async (oAuth) =>
			{
                await CurrentUserManager.Instance.UpdateNotificationsAsync(true);
			});

			// Stops the swipe spinner once ProcessWSCall has returned.
			_swipeContainer.Refreshing = false;
		}

		private void ReloadData ()
		{
            // Runs on the UI thread so it can be called from event handlers on any thread; adapter
            // and view changes have to happen there.
            RunOnUiThread (() =>
			{
				var notifications = CurrentUserManager.Instance.Notifications;

				// Clears and refills the whole adapter rather than diffing, so row positions equal
				// array indexes, which the read-all loop relies on.
				_adapter.Clear ();
				_adapter.AddRange (notifications);

				// An empty list shows the no-content view and disables delete-all; in both
				// branches read-all follows HasUnreadNotification.
				if (notifications.Length == 0)
				{
					_noContentView.Visibility = ViewStates.Visible;
                    _deleteAllButton.Enabled = false;
                }
				else
				{
					_noContentView.Visibility = ViewStates.Gone;
                    _deleteAllButton.Enabled = true;
                }

                _readAllButton.Enabled = CurrentUserManager.Instance.HasUnreadNotification;
            });
		}
	}
}
