/*
 * Shows the current user's received connection requests from CurrentUserManager in a
 * pull-to-refresh list, and lets the user open an applicant's profile or accept or refuse the
 * request. The list is always drawn from CurrentUserManager's ConnectionsReceived cache: Refresh
 * and Answer update that cache through ApiHelper.ProcessWSCall, and ReloadData copies it into
 * FriendshipAdapter. While the activity is resumed, CurrentUserUpdated also triggers ReloadData.
 * FriendshipAdapter turns holder Click and Answer events into its own ItemClick and ItemAnswer
 * events, which the activity handles.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using SweetApp.Api;
using SweetApp.Model.Users;
using Android.App;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Widget;
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Support.Design.Widget;
using Android.Provider;
using TordaRix.Droid;
using TordaRix.Droid.UI;

namespace SweetApp.Droid.Friends
{
	[Activity(WindowSoftInputMode = SoftInput.AdjustPan, ScreenOrientation = ScreenOrientation.Portrait)]
	public class FriendshipActivity : Activity
	{
		SwipeRefreshLayout _swipeContainer;
		RecyclerView _recyclerView;
		RecyclerView.LayoutManager _layoutManager;
		FriendshipAdapter _adapter;

		TintTextView _noContentView;
		TintButton _cancelButton;

		public static Intent CreateIntent(Context context)
		{
			return new Intent(context, typeof(FriendshipActivity));
		}

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			SetContentView(Resource.Layout.GroupsActivity);

			_cancelButton = FindViewById<TintButton>(Resource.Id.CancelButton);
			_cancelButton.Click += (object sender, EventArgs e) =>
			{
				OnBackPressed();
			};

			_swipeContainer = FindViewById<SwipeRefreshLayout>(Resource.Id.GroupsRefreshLayout);
			_swipeContainer.SetColorSchemeResources(
				Resource.Color.progress_color_1,
				Resource.Color.progress_color_2
			);
			// The swipe gesture already shows its own spinner, so Refresh runs without a HUD and
			// Refresh clears that spinner when the call finishes.
			_swipeContainer.Refresh += (object sender, EventArgs e) =>
			{
				Refresh(false).Forget();
			};

			_recyclerView = FindViewById<RecyclerView>(Resource.Id.GroupsList);
			_layoutManager = new LinearLayoutManager(this);
			_recyclerView.SetLayoutManager(_layoutManager);
			_adapter = new FriendshipAdapter(this);
			_adapter.ItemClick += (object sender, AdapterItemClickEventArgs<UserProfileRelationship> e) =>
			{
				// A null intent means no profile screen can be opened for this applicant, so the
				// tap is ignored.
				var intent = PublicProfileActivity.CreateIntent(this, e.Item.Applicant);
				if(intent != null)
				{
					this.StartActivity(intent);
				}
			};
			_adapter.ItemAnswer += (object sender, AdapterItemClickEventArgs<UserProfileRelationship> e) =>
			{
				RelationshipAnswered(e.Item);
			};
			_recyclerView.SetAdapter(_adapter);

			_noContentView = FindViewById<TintTextView>(Resource.Id.NoContentView);

			// loading
			if(CurrentUserManager.Instance.ConnectionsReceived.IsNullOrEmpty())
			{
				// A network fetch happens only when the cache is empty; otherwise the ReloadData
				// call in OnResume, which follows OnCreate, shows the cached list.
				Refresh(false).Forget();
			}
		}

		protected override void OnResume()
		{
			base.OnResume();

			// Subscribing here and unsubscribing in OnPause means that at most one handler is
			// attached, and only while the activity is visible.
			CurrentUserManager.Instance.CurrentUserUpdated += CurrentUserUpdated;

			ReloadData();
		}

		protected override void OnPause()
		{
			base.OnPause();

			CurrentUserManager.Instance.CurrentUserUpdated -= CurrentUserUpdated;
		}

		void CurrentUserUpdated(object sender, EventArgs e)
		{
			ReloadData();
		}

		async Task Refresh(bool showHud)
		{
			_noContentView.Visibility = ViewStates.Gone;

			// Refreshing is reset after the awaited call returns, so the spinner stops whatever
			// the call's outcome.
			await ApiHelper.ProcessWSCall(this,
			showHud ? (ApiHelper.HudShowOption.ShowLoading) : ApiHelper.HudShowOption.None,
										  "",
										  async (client) =>
			{
				// Only the cache is updated here; the list is redrawn when ReloadData runs, for
				// example from CurrentUserUpdated or OnResume.
				await CurrentUserManager.Instance.UpdateConnectionsAsync(true);
			}, null);

			_swipeContainer.Refreshing = false;
		}

		void ReloadData()
		{
			// Adapter and view changes are posted to the UI thread, whichever thread raises
			// CurrentUserUpdated or runs the Answer callback.
			RunOnUiThread(() => {

				var connections = CurrentUserManager.Instance.ConnectionsReceived;
				_adapter.Clear();
				_adapter.AddRange(connections);
				// The empty-state text is shown only when the cached array has no entries, for
				// example 0 requests shows it and 3 hide it.
				_noContentView.Visibility = connections.Length == 0 ? ViewStates.Visible : ViewStates.Gone;
			});
		}

		void RelationshipAnswered(UserProfileRelationship relationship)
		{
			var builder = new AlertDialog.Builder(new ContextThemeWrapper(this, Resource.Style.AppTheme_Light_AlertDialog));
			builder.SetMessage(_.sf(Resource.String.DoYouWantToBeFriendsWithUser, relationship.Applicant.User.FirstName));
			// Cancel has an empty handler, so the dialog closes without sending an answer.
			builder.SetNeutralButton(Resource.String.Cancel, (negSender, negE) =>
			{
			});
			builder.SetPositiveButton(Resource.String.DecisionAccept, (posSender, posE) =>
			{
				Answer(true, relationship).Forget();
			});
			builder.SetNegativeButton(Resource.String.DecisionRefuse, (negSender, negE) =>
			{
				Answer(false, relationship).Forget();
			});
			builder.Show();
		}

		async Task Answer(bool ok, UserProfileRelationship relationship)
		{
			// loading
			await ApiHelper.ProcessWSCall(this, ApiHelper.HudShowOption.Show | ApiHelper.HudShowOption.ForceLoading | ApiHelper.HudShowOption.ShowError | ApiHelper.HudShowOption.Dismiss, "", async (client) =>
			{
				// The answer is posted before both caches are fetched again, so the fetched
				// connections and friends come after the server has the answer.
				await client.PostAnswerConnectAsync(relationship.Applicant.User.ID, ok);

				await CurrentUserManager.Instance.UpdateConnectionsAsync(true);
				await CurrentUserManager.Instance.UpdateFriendsAsync(true);
				ReloadData();
			}, null);
		}
	}

    public class FriendshipAdapter : RecyclerView.Adapter
    {
        public EventHandler<AdapterItemClickEventArgs<UserProfileRelationship>> ItemClick;
        public EventHandler<AdapterItemClickEventArgs<UserProfileRelationship>> ItemAnswer;

		public Context Context { get; set; }

		/// <summary>
		/// This is the adapter's own list, and Clear and AddRange change only it, so the activity
		/// reloads it from the cache instead of sharing the cache array.
		/// </summary>
		IList<UserProfileRelationship> _relationships = new List<UserProfileRelationship>();

		public FriendshipAdapter(Context context)
		{
			Context = context;
		} 

		#region implemented abstract members of Adapter

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.ConnectionItem, parent, false);
			// The view is inflated with the parent's context, but the holder receives the
			// adapter's Context.
			var viewHolder = new FriendshipItemHolder(Context, view);
			viewHolder.Click += (sender, e) =>
			{
                ItemClick?.Invoke(sender, e);
			};
			viewHolder.Answer += (sender, e) =>
			{
				ItemAnswer?.Invoke(sender, e);
			};
			return viewHolder;
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
            // This cast depends on OnCreateViewHolder having created every holder as a
            // FriendshipItemHolder.
            var viewHolder = holder as FriendshipItemHolder;
			viewHolder.Bind(_relationships[position]);
		}

		public override int ItemCount => _relationships.Count;

		#endregion

		/// <summary>
		/// Clear and AddRange each notify the RecyclerView, so a reload triggers two full rebinds.
		/// </summary>
		public void Clear()
		{
			_relationships.Clear();
			NotifyDataSetChanged();
		}

		public void AddRange(IEnumerable<UserProfileRelationship> data)
		{
			_relationships.AddRange(data);
			NotifyDataSetChanged();
		}
    }

	public class SearchFriendsShareItemHolder : RecyclerView.ViewHolder
	{
		public EventHandler<EventArgs> Click;

		public Context Context { get; set; }

		public SearchFriendsShareItemHolder(Context context, View itemView) : base(itemView)
		{
			Context = context;
			// Each tap on the item view raises Click with fresh empty EventArgs rather than any
			// item data.
			ItemView.Click += (sender, e) =>
			{
				Click?.Invoke(sender, new EventArgs());
			};
		}
	}
}
