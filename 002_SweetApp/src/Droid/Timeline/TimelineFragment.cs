/*
 * Hosts the timeline screen: a gradient background, a public-filter toggle, a notifications
 * button, pull-to-refresh and an endless list fed by the shared CurrentUserManager. Every refresh
 * path goes through RefreshContent, which asks the manager to update its timeline (Reset for a new
 * start, Next for the following page). ReloadContent then copies the manager's stored timeline
 * into the adapter on the UI thread. The CurrentUserUpdated subscription is added in OnResume
 * (only after the first load) and in RefreshContent when the fragment is resumed. It is removed in
 * OnPause and for the length of each refresh.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Support.V7.Widget;
using Android.Support.V4.Widget;
using SweetApp.UI.Timeline;
using Newtonsoft.Json;
using System.Threading.Tasks;
using SweetApp.Api;
using System;
using System.Collections.Generic;
using TordaRix.Droid.UI;
using TordaRix.Droid;
using Android.Graphics.Drawables;
using Android.Graphics;
using SweetApp.Model;
using Android.Views.Animations;
using AutoFitTextView;
using System.Collections.Concurrent;

namespace SweetApp.Droid.Timeline
{
	public class TimelineFragment : Fragment
	{
		TintImageButton _filterPublicButton;
		ViewGroup _notifButton;
		View _notifDotView;

		global::Android.Support.V4.Widget.SwipeRefreshLayout _swipeContainer;
		RecyclerView _recyclerView;
		RecyclerView.LayoutManager _layoutManager;
		TimelineAdapter _adapter;
		CardView _noContentView;

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate(Resource.Layout.fragment_timeline, container, false);

			view.Background = new GradientDrawable(GradientDrawable.Orientation.TopBottom,
													  new int[] {
						Resources.GetColorCompat(Resource.Color.colorViolet, Activity.Theme),
						Resources.GetColorCompat(Resource.Color.colorTurquoise, Activity.Theme)
													  });

			_filterPublicButton = view.FindViewById<TintImageButton>(Resource.Id.filterPublicButton);
			// The selection flips before the refresh reads it: selected means public items are
			// shown, so hidePublic is its opposite; this click is the only refresh that shows the
			// progress HUD.
			_filterPublicButton.Click += (sender, e) =>
			{
				_filterPublicButton.Selected = !_filterPublicButton.Selected;

				RefreshContent(true, !_filterPublicButton.Selected, CurrentUserManager.UpdateTimelineMode.Reset).Forget();
			};
			// The initial state mirrors the manager's stored filter.
			_filterPublicButton.Selected = !CurrentUserManager.Instance.HidePublic;

			_notifButton = view.FindViewById<ViewGroup>(Resource.Id.notifButton);
			_notifButton.Click += (sender, e) =>
			{
				Android.Content.Intent intent = NotificationsActivity.CreateIntent(Activity);
				StartActivity(intent);
			};
			_notifDotView = view.FindViewById<View>(Resource.Id.notifDotView);

			_swipeContainer = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipeContainer);
			_swipeContainer.SetColorSchemeResources(Resource.Color.colorViolet,
									 Resource.Color.colorTurquoise);

			_swipeContainer.Refresh += (sender, e) =>
			{
				RefreshContent(false, CurrentUserManager.Instance.HidePublic, CurrentUserManager.UpdateTimelineMode.Reset).Forget();
			};


			_recyclerView = view.FindViewById<RecyclerView>(Resource.Id.timelineRecyclerView);
			_layoutManager = new LinearLayoutManager(Activity);
			_recyclerView.SetLayoutManager(_layoutManager);
			_recyclerView.AddItemDecoration(new VerticalSpaceItemDecoration(5));

			// True enables endless loading; the layout manager was set just above because the
			// adapter reads it in its constructor.
			_adapter = new TimelineAdapter(Activity, _recyclerView, true);

			// After a long-press action that reports a change, the timeline is fetched again from
			// the start.
			TimelineAdapterHelper.SetCommonBehavior(_adapter, Activity, this, (needReload) =>
			{
				if (needReload)
					RefreshContent(false, CurrentUserManager.Instance.HidePublic, CurrentUserManager.UpdateTimelineMode.Reset).Forget();

			});


			_adapter.NeedLoadMore += (object sender, EndlessRecyclerViewScrollListener.EndlessRecyclerViewEventArgs e) =>
			{
				RefreshContent(false, CurrentUserManager.Instance.HidePublic, CurrentUserManager.UpdateTimelineMode.Next).Forget();
			};

			_recyclerView.SetAdapter(_adapter);

			_noContentView = view.FindViewById<CardView>(Resource.Id.noContentCardView);

			// Draws whatever timeline the manager already holds at once, before any network call.
			ReloadContent();

			FirstLoadIfNeeded().Forget();

			return view;
		}

		/// <summary>
		/// Runs the start-up fetch once per manager: emojis, then dynamic data, then the timeline.
		/// IsFirstLoaded is set only after all three awaits complete.
		/// </summary>
		async Task FirstLoadIfNeeded()
		{
			if (!CurrentUserManager.Instance.IsFirstLoaded)
			{
				_swipeContainer.Refreshing = true;
				await CurrentUserManager.Instance.UpdateEmojisAsync();
				await CurrentUserManager.Instance.UpdateDynamicDataAsync();
				await RefreshContent(false, CurrentUserManager.Instance.HidePublic, CurrentUserManager.UpdateTimelineMode.Reset);
				CurrentUserManager.Instance.IsFirstLoaded = true;
			}
		}

		public override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
		{
			base.OnActivityResult(requestCode, resultCode, data);
			var itemToUpdatePosition = TimelineAdapterHelper.OnActivityResult(_adapter, Activity, requestCode, resultCode, data);
			// The helper's result selects the reaction: -2 means nothing to do, any other negative
			// value reloads the whole list, and 0 or more refreshes that one row; the work is
			// posted to the list's message queue.
			if (itemToUpdatePosition != -2)
			{
				_recyclerView.Post(() =>
				{
					if (itemToUpdatePosition < 0)
						ReloadContent();
					else
						_adapter.NotifyItemChanged(itemToUpdatePosition);
				});
			}
		}


		public override void OnResume()
		{
			base.OnResume();
			// Before the first load the subscription is left to RefreshContent, which adds it when
			// the refresh finishes.
			if (CurrentUserManager.Instance.IsFirstLoaded)
				CurrentUserManager.Instance.CurrentUserUpdated += CurrentUserUpdated;

			_notifDotView.Visibility = CurrentUserManager.Instance.HasUnreadNotification ? ViewStates.Visible : ViewStates.Invisible;
		}

		public override void OnPause()
		{
			base.OnPause();
			CurrentUserManager.Instance.CurrentUserUpdated -= CurrentUserUpdated;
		}

		void CurrentUserUpdated(object sender, EventArgs e) => ReloadContent();

		/// <summary>
		/// The handler is removed first so that updates raised during the fetch do not trigger
		/// extra reloads; ReloadContent runs explicitly once the call returns.
		/// </summary>
		async Task RefreshContent(bool showHud, bool hidePublic, CurrentUserManager.UpdateTimelineMode mode)
		{
			CurrentUserManager.Instance.CurrentUserUpdated -= CurrentUserUpdated;
			if (mode == CurrentUserManager.UpdateTimelineMode.Reset)
				_adapter.ResetEndlessScrollingState();

			_swipeContainer.Refreshing = true;
			// The HUD flag is combined with InheritsStyle; without showHud the swipe spinner is
			// the only progress sign.
			await ApiHelper.ProcessWSCall(Activity, (showHud ? ApiHelper.HudShowOption.Show : ApiHelper.HudShowOption.DoNotShow) | ApiHelper.HudShowOption.InheritsStyle, "", async (client) =>
			{
				await CurrentUserManager.Instance.UpdateBaseTimelineAsync(hidePublic, mode);
			});
			ReloadContent();
			_swipeContainer.Refreshing = false;
			// only while shown: OnPause took the handler off, OnResume puts it back
			if (IsResumed)
				CurrentUserManager.Instance.CurrentUserUpdated += CurrentUserUpdated;
		}

		/// <summary>
		/// Does nothing when the fragment has no activity. Updates the notification dot, shows the
		/// empty card when there are no items, and assigns the items, which redraws the list.
		/// Exceptions are only written to the console.
		/// </summary>
		public void ReloadContent()
		{
			Activity?.RunOnUiThread(() =>
			{
				try
				{
					var items = CurrentUserManager.Instance.GetFullTimeline();

					_notifDotView.Visibility = CurrentUserManager.Instance.HasUnreadNotification ? ViewStates.Visible : ViewStates.Invisible;


					_noContentView.Visibility = items.IsNotEmpty() ? ViewStates.Gone : ViewStates.Visible;

					_adapter.Items = items;


				}
				catch (Exception ex)
				{
					Console.WriteLine(ex);
				}
			});
		}
	}
}
