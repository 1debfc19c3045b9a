/*
 * Finds people by name: the query is sent when the keyboard's action key is pressed, the users
 * found are listed, page by page as the list scrolls (a tap opens the public profile), and a last
 * row, or the button of the empty result, shares the app with someone who is not on it yet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using TordaRix.Django;
using TordaRix.Droid;
using TordaRix.Droid.UI;
using SweetApp.Model.Users;

namespace SweetApp.Droid.Friends
{
    /// <summary>
    /// AdjustResize makes the window shrink for the soft keyboard so the list stays above it, and
    /// the screen is locked to portrait.
    /// </summary>
    [Activity(WindowSoftInputMode = SoftInput.AdjustResize, ScreenOrientation = ScreenOrientation.Portrait)]
    public class SearchFriendsActivity : Activity
    {
        TintEditText _searchEditText;
        TintTextView _subtitleTextView;
        RecyclerView _recyclerView;
        SearchFriendsAdapter _adapter;
        ViewGroup _noContentView;
        EndlessRecyclerViewScrollListener _scrollListener;
        /// <summary>
        /// The trimmed query of the last page-1 search; later pages reuse it instead of rereading
        /// the edit text.
        /// </summary>
        string _query;
        /// <summary>
        /// Set from the latest response: true only when that response had a next page URL.
        /// </summary>
        bool _hasNextPage;

        public static Intent CreateIntent(Context context)
        {
            return new Intent(context, typeof(SearchFriendsActivity));
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.search_friends_activity);

            FindViewById<TintButton>(Resource.Id.search_friends_cancel_button).Click += (sender, e) => OnBackPressed();
            FindViewById<TintButton>(Resource.Id.search_friends_nocontent_share_button).Click += (sender, e) => Share();

            _subtitleTextView = FindViewById<TintTextView>(Resource.Id.search_friends_subtitle_textview);
            _noContentView = FindViewById<ViewGroup>(Resource.Id.search_friends_nocontent_view);

            _searchEditText = FindViewById<TintEditText>(Resource.Id.search_friends_search_edittext);
            _searchEditText.KeyPress += (object sender, View.KeyEventArgs e) =>
            {
                // An Enter key-down hides the keyboard and starts a new search from page 1; every
                // other key event is marked unhandled so the field still receives typing.
                if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
                {
                    this.HideKeyboard();
                    Search(_searchEditText.Text, 1).Forget();
                }
                else
                    e.Handled = false;
            };

            _recyclerView = FindViewById<RecyclerView>(Resource.Id.search_friends_recyclerview);
            _recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            _adapter = new SearchFriendsAdapter(this);
            _adapter.ItemClick += (object sender, AdapterItemClickEventArgs<UserProfilePublic> e) =>
            {
                var intent = PublicProfileActivity.CreateIntent(this, e.Item);
                // No profile is opened when no intent can be built for the tapped user.
                if (intent != null)
                {
                    StartActivity(intent);
                }
            };
            _adapter.ShareClick += (sender, e) => Share();
            _recyclerView.SetAdapter(_adapter);
            _scrollListener = new EndlessRecyclerViewScrollListener(_recyclerView.GetLayoutManager());
            _scrollListener.NeedLoadMore += (sender, e) =>
            {
                if (_hasNextPage)
                {
                    // Asks for the page after the one the listener reports, and only while the
                    // last response said there was more.
                    Search(_query, e.Page + 1).Forget();
                }
            };
            _recyclerView.AddOnScrollListener(_scrollListener);
        }

        async Task Search(string query, int pageIndex)
        {
            if (query.IsNullOrWhiteSpace())
            {
                return;
            }
            // A new search stores its trimmed query and resets the scroll listener so its page
            // counting restarts for the new list.
            if (pageIndex == 1)
            {
                _query = query.Trim();
                _scrollListener.ResetState();
            }

            DjangoResultSet<UserProfilePublic> result = null;
            await ApiHelper.ProcessWSCall(this, ApiHelper.HudShowOption.ShowDismiss, "", async client =>
            {
                result = await client.GetPagedUsersAsync(_query, pageIndex);
            });
            // result stays null unless the callback reached its assignment, and then the screen is
            // left as it was.
            if (result == null)
            {
                return;
            }

            _hasNextPage = result.NextPageUrl != null;
            // Page 1 replaces the list and later pages append to it; for example, 20 users
            // followed by a page of 20 gives 40. The Users setter then notifies the adapter.
            _adapter.Users = pageIndex == 1 ? result.Items : _adapter.Users.Concat(result.Items).ToArray();
            _subtitleTextView.Visibility = ViewStates.Gone;
            // An empty first page shows the no-content view with its share button and hides the
            // list.
            _noContentView.Visibility = _adapter.Users.IsNotEmpty() ? ViewStates.Gone : ViewStates.Visible;
            _recyclerView.Visibility = _adapter.Users.IsNotEmpty() ? ViewStates.Visible : ViewStates.Gone;
        }

        void Share()
        {
            var intent = this.GetShareIntentExcludingCurrentApp();
            if (intent != null)
            {
                StartActivity(intent);
            }
        }
    }

    public class SearchFriendsAdapter : RecyclerView.Adapter
    {
        private const int UserViewType = 0;
        private const int ShareViewType = 1;

        public EventHandler<AdapterItemClickEventArgs<UserProfilePublic>> ItemClick;
        public EventHandler<EventArgs> ShareClick;

        public Context Context { get; set; }

        /// <summary>
        /// Never null: the setter turns null into an empty array, so Length and Concat always work.
        /// </summary>
        UserProfilePublic[] _users = new UserProfilePublic[0];
        public UserProfilePublic[] Users
        {
            get
            {
                return _users;
            }
            set
            {
                _users = value ?? new UserProfilePublic[0];
                NotifyDataSetChanged();
            }
        }

        public SearchFriendsAdapter(Context context)
        {
            Context = context;
        }

        public override int GetItemViewType(int position)
        {
            // With 3 users, positions 0 to 2 are users and position 3, the last of ItemCount's 4
            // rows, is the share row.
            return position < _users.Length ? UserViewType : ShareViewType;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            if (viewType == ShareViewType)
            {
                var shareView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.search_friends_share_itemview, parent, false);
                var shareViewHolder = new SearchFriendsShareItemHolder(Context, shareView);
                shareViewHolder.Click += (sender, e) =>
                {
                    ShareClick?.Invoke(sender, e);
                };
                return shareViewHolder;
            }

            // User rows are built in code from FriendsItemView rather than inflated from a layout.
            var viewHolder = new SearchFriendsItemHolder(new FriendsItemView(Context));
            viewHolder.Click += (sender, e) =>
            {
                ItemClick?.Invoke(sender, e);
            };
            return viewHolder;
        }

        /// <summary>
        /// The share row's holder is not a SearchFriendsItemHolder, so nothing is bound for it and
        /// _users is never read at position Length.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            (holder as SearchFriendsItemHolder)?.Bind(_users[position]);
        }

        // The users found, then the "share the app" row.
        public override int ItemCount => _users.Length + 1;
    }

    public class SearchFriendsItemHolder : RecyclerView.ViewHolder
    {
        public EventHandler<AdapterItemClickEventArgs<UserProfilePublic>> Click;

        private UserProfilePublic _item;

        public SearchFriendsItemHolder(FriendsItemView itemView) : base(itemView)
        {
            // _item is read at tap time, so the event reports whatever item the holder was last
            // bound to.
            ItemView.Click += (sender, e) =>
            {
                Click?.Invoke(sender, new AdapterItemClickEventArgs<UserProfilePublic>(AdapterPosition, _item));
            };
        }

        public void Bind(UserProfilePublic item)
        {
            // The cast holds because the constructor accepts only a FriendsItemView.
            _item = item;
            ((FriendsItemView)ItemView).BindWithItem(item);
        }
    }
}
