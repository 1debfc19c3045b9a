/*
 * Shows the current user's friends on a gradient screen, with buttons for search and connection
 * requests and a tap on a row opening that friend's public profile. The data lives in
 * CurrentUserManager. OnResume subscribes to its update event and reloads, and OnPause
 * unsubscribes, so changes reach the list only while the fragment is resumed. Reload copies the
 * friends into the adapter on the UI thread and toggles the empty-state card and the
 * pending-connection dot. Pull-to-refresh runs the dynamic-data update through ApiHelper, and the
 * new data reaches the list through the update event.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content.Res;
using Android.OS;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using TordaRix.Droid.UI;
using SweetApp.Api;
using com.refractored.components.stickylistheaders;

namespace SweetApp.Droid.Friends
{
    public class FriendsFragment : Android.App.Fragment
    {
        TintImageButton _searchButton;
        ViewGroup _connectButton;
        View _connectDotView;
        SwipeRefreshLayout _swipeContainer;
        StickyListHeadersListView _listView;
        FriendsAdapter _adapter;
        CardView _noContentView;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_friends, container, false);
            // Paints the root with a left-to-right gradient between the two main theme colors.
            view.Background = new Android.Graphics.Drawables.GradientDrawable(Android.Graphics.Drawables.GradientDrawable.Orientation.LeftRight, new Int32[]{
                    (int)Resources.GetColorCompat(Resource.Color.mainGradientStart, Activity.Theme),
                    (int)Resources.GetColorCompat(Resource.Color.mainGradientEnd, Activity.Theme),

                });

            _searchButton = view.FindViewById<TintImageButton>(Resource.Id.searchButton);
            _searchButton.Click += (object sender, EventArgs e) =>
            {
                var intent = SearchFriendsActivity.CreateIntent(Activity);
                StartActivity(intent);
            };

            _connectButton = view.FindViewById<ViewGroup>(Resource.Id.connectButton);
            _connectButton.Click += (object sender, EventArgs e) =>
            {
                var intent = FriendshipActivity.CreateIntent(Activity);
                StartActivity(intent);
            };
            _connectDotView = view.FindViewById<View>(Resource.Id.connectDotView);

            _swipeContainer = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipeContainer);
            _swipeContainer.SetColorSchemeResources(Resource.Color.mainGradientStart,
                Resource.Color.mainGradientEnd);
            _swipeContainer.Refresh += (object sender, EventArgs e) =>
            {
                // The event handler cannot await, so the refresh runs without the hud and its task
                // is not awaited here.
                Refresh(false).Forget();
            };
            _listView = view.FindViewById<StickyListHeadersListView>(Resource.Id.listView);
            // Starts with null, which the adapter turns into an empty array; real data arrives
            // from Reload in OnResume.
            _adapter = new FriendsAdapter(Activity, null);
            _listView.Adapter = _adapter;
            _listView.ItemClick += (object sender, AdapterView.ItemClickEventArgs e) =>
            {
                var friend = _adapter.Friends[e.Position];
                var intent = PublicProfileActivity.CreateIntent(Activity, friend);
                // Starts the profile screen only when CreateIntent returns an intent.
                if (intent != null)
                {
                    StartActivity(intent);
                }
            };


            _noContentView = view.FindViewById<CardView>(Resource.Id.noContentView);

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            CurrentUserManager.Instance.CurrentUserUpdated += CurrentUserUpdated;
            // Reload depends on _adapter and _noContentView, which OnCreateView sets before the
            // fragment resumes.
            Reload();
        }

        public override void OnPause()
        {
            base.OnPause();
            CurrentUserManager.Instance.CurrentUserUpdated -= CurrentUserUpdated;
        }

        void CurrentUserUpdated(object sender, EventArgs e)
        {
            Reload();
        }

        async Task Refresh(bool showHud)
        {
            // showHud picks the hud option Once or None; the callback only asks the manager to
            // update its dynamic data.
            await ApiHelper.ProcessWSCall(Activity, showHud ? ApiHelper.HudShowOption.Once : ApiHelper.HudShowOption.None, "", async oAuth =>
            {
                await CurrentUserManager.Instance.UpdateDynamicDataAsync();
            }, null);
            // Stops the pull-to-refresh spinner once the call has completed.
            _swipeContainer.Refreshing = false;
        }
        
        void Reload()
        {
            // The update event may fire off the UI thread, so the work is posted to it; if the
            // fragment has no Activity, nothing happens.
            Activity?.RunOnUiThread(() =>
            {
                if(_connectDotView != null)
                {
                    // The dot is visible when any connection requests have been received.
                    _connectDotView.Visibility = CurrentUserManager.Instance.ConnectionsReceived.IsNotEmpty() ? ViewStates.Visible : ViewStates.Invisible;
                }
                var friends = CurrentUserManager.Instance.Friends;
                // Passes an array copy, and the adapter's setter notifies the list.
                _adapter.Friends = friends.ToArray();
                // The empty-state card shows only when there are no friends.
                _noContentView.Visibility = friends.Length == 0 ? ViewStates.Visible : ViewStates.Gone;
            });
        }
    }
}
