/*
 * Shows another person's public profile: name, rating, avatar and their timeline of sweets, plus
 * two buttons whose meaning depends on the relationship. The person arrives as JSON in the intent
 * extra and is kept in User. Refresh fills the header, ReloadFriendState picks the buttons and
 * ReloadSweets loads the timeline. Button clicks open confirmation dialogs that end in one of the
 * small actions at the bottom; each goes through ProcessWSCall, which sends the request, resyncs
 * the current user's connections, friends and timelines, and then redraws the buttons. Timeline
 * edits made in child screens come back through OnActivityResult.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Graphics;

using TordaRix;
using TordaRix.Droid;
using TordaRix.Droid.UI;

using Newtonsoft.Json;

using SweetApp.Api;
using SweetApp.Model.Sweets;
using SweetApp.Model.Users;
using SweetApp.Droid.Timeline;
using SweetApp.UI.Timeline;
using TordaRix.Django;
using Android.Content.PM;

namespace SweetApp.Droid.Friends
{
    [Activity(WindowSoftInputMode = SoftInput.AdjustPan, ScreenOrientation = ScreenOrientation.Portrait)]
    public class PublicProfileActivity : Activity
    {
        private ViewGroup _rootLayout;
        private TintCircleImageView _avatarImageView;
        private TintTextView _nameTextView;
        private TintTextView _markTextView;
        private TintImageButton _backButton;
        private TintTextView _descriptionTextView;
        private ViewGroup _buttonLayout;
        private TintButton _friendsButton;
        private TintButton _sendSweetButton;
        private SwipeRefreshLayout _swipeContainer;
        private ViewGroup _recyclerLayout;
        private RecyclerView _recyclerView;
        private RecyclerView.LayoutManager _layoutManager;

        private TimelineAdapter _adapter;

        private CardView _noContentCardView;
        private TintTextView _noContentTextView;

        /// <summary>
        /// Deserialized from the intent in OnCreate and read by every other method. It is not
        /// reassigned afterwards, so the buttons are recomputed from CurrentUserManager state
        /// rather than from this object.
        /// </summary>
        private UserProfilePublic User { get; set; }

        /// <summary>
        /// Returns null instead of an intent when the user is null or equals the signed-in user, so
        /// callers must check the result before starting it. The user travels as serialized JSON
        /// under Constants.PublicProfileExtraUser.
        /// </summary>
        public static Intent CreateIntent(Android.Content.Context context, UserProfilePublic user)
        {
            if ((user == null) || (user.Equals(CurrentUserManager.Instance.CurrentUser)))
            {
                return null;
            }

            Intent intent = new Intent(context, typeof(PublicProfileActivity));

            if (user != null)
            {
                string json = JsonConvert.SerializeObject(user);
                if (json.IsNotWhitespace())
                {
                    intent.PutExtra(Constants.PublicProfileExtraUser, json);
                }
            }
                    
            return intent;
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Reads the JSON extra written by CreateIntent. Refresh and every button handler
            // dereference User, so this activity depends on being started through that intent.
            Bundle extras = Intent.Extras;
            if (extras != null)
            {
                string json = extras.GetString(Constants.PublicProfileExtraUser, null);
                if (json.IsNotWhitespace())
                {
                    User = JsonConvert.DeserializeObject<UserProfilePublic>(json);
                }
            }
            
            SetContentView(Resource.Layout.public_profile_activity);

            _rootLayout = FindViewById<ViewGroup>(Resource.Id.root_linearlayout);

            _avatarImageView = FindViewById<TintCircleImageView>(Resource.Id.avatar_imageview);
            _nameTextView = FindViewById<TintTextView>(Resource.Id.name_textview);
            _markTextView = FindViewById<TintTextView>(Resource.Id.mark_textview);
            _backButton = FindViewById<TintImageButton>(Resource.Id.back_button);
            _descriptionTextView = FindViewById<TintTextView>(Resource.Id.description_textview);
            _buttonLayout = FindViewById<ViewGroup>(Resource.Id.button_layout);
            _friendsButton = FindViewById<TintButton>(Resource.Id.friends_button);
            _sendSweetButton = FindViewById<TintButton>(Resource.Id.send_sweet_button);

            _swipeContainer = FindViewById<SwipeRefreshLayout>(Resource.Id.swiperefresh);
            _recyclerLayout = FindViewById<ViewGroup>(Resource.Id.recycler_layout);
            _recyclerView = FindViewById<RecyclerView>(Resource.Id.timeline_recyclerview);

            _noContentCardView = FindViewById<CardView>(Resource.Id.no_content_cardview);
            _noContentTextView = FindViewById<TintTextView>(Resource.Id.no_content_textview);

            _backButton.Click += (sender, e) => OnBackPressed();

            _swipeContainer.SetColorSchemeResources(Resource.Color.app_color_background_grad_1, Resource.Color.app_color_background_grad_2);
            // Pull-to-refresh reloads without the loading HUD because the swipe spinner already
            // shows progress; ReloadSweets stops the spinner when it finishes.
            _swipeContainer.Refresh += (sender, e) => Refresh(false).Forget();

            _recyclerLayout.Background = new Android.Graphics.Drawables.GradientDrawable(Android.Graphics.Drawables.GradientDrawable.Orientation.TopBottom, new int[] { Resources.GetColorCompat(Resource.Color.app_color_background_grad_1, Theme), Resources.GetColorCompat(Resource.Color.app_color_background_grad_2, Theme) });

            _friendsButton.Click += FriendsButtonClicked;
            _sendSweetButton.Click += SendSweetButtonClicked;
            
            _layoutManager = new LinearLayoutManager(this);
            _recyclerView.SetLayoutManager(_layoutManager);

            _recyclerView.AddItemDecoration(new VerticalSpaceItemDecoration(5));

            _adapter = new TimelineAdapter(this, _recyclerView, false);

            // The callback receives whether the timeline needs a full reload after an action taken
            // inside the adapter; false leaves the list as it is.
            TimelineAdapterHelper.SetCommonBehavior(_adapter, this, this, (needReload) =>
            {
                if (needReload)
                {
                    Refresh(true).Forget();
                }
            });

            _recyclerView.SetAdapter(_adapter);

            // Posting to the root layout queues the first load on the UI thread to run after
            // OnCreate returns. The HUD is shown because the list starts empty.
            _rootLayout.Post(new Java.Lang.Runnable(() => Refresh(true).Forget()));
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // The helper's return value selects the update. -2 means nothing changes; any other
            // negative value triggers a full reload; zero or more is the row index to redraw, so 3
            // redraws only the fourth item.
            int modifiedRow = TimelineAdapterHelper.OnActivityResult(_adapter, this, requestCode, resultCode, data);
            if (modifiedRow != -2)
            {
                // Deferred through the recycler view's queue, so the adapter is touched on the UI
                // thread after this callback has returned.
                _recyclerView.Post(() =>
                {
                    if (modifiedRow < 0)
                    {
                        Refresh(true).Forget();
                    }
                    else
                    {
                        _adapter.NotifyItemChanged(modifiedRow);
                    }
                });
            }
        }

        private async System.Threading.Tasks.Task Refresh(bool showHud)
        {
            // Header fields are rebuilt from User on every refresh, before the timeline request is
            // awaited, so they appear at once even when the network is slow.
            _nameTextView.Text = User.FullName;
            _noContentTextView.Text = _.sf(Resource.String.noItemYet, User.User.FirstName);
            // A non-negative level is shown as a whole number, for example 4 becomes "4" in the
            // rating text; any negative value falls back to the unknown-rating text.
            if (User.SweetLevel >= 0)
            {
                _markTextView.Text = _.sf(Resource.String.markCurrentSeenXofYAverage, User.SweetLevel.ToString("D"));
            }
            else
            { 
                _markTextView.SetText(Resource.String._markTextUnknown);
            }
            BitmapHelper.SetImageUrlAsync(_avatarImageView, this, Resource.Drawable.UserAvatarPlaceholder, Resource.Color.app_color_background_grad_1, User.AvatarUrl).Forget();

            // Buttons are chosen before the timeline load starts, from the locally cached
            // relationship state.
            ReloadFriendState();

            await ReloadSweets(showHud);
        }

        private async System.Threading.Tasks.Task ReloadSweets(bool showHud)
        {
            // Filled by the request callback. Whatever it holds when the call returns, possibly
            // nothing, becomes the adapter's items.
            IList<ITimelineItem> items = new List<ITimelineItem>();
            // With showHud false, as on a swipe refresh, no HUD option is set at all.
            await ApiHelper.ProcessWSCall(this, showHud ? (ApiHelper.HudShowOption.Show | ApiHelper.HudShowOption.ForceLoading | ApiHelper.HudShowOption.Dismiss) : ApiHelper.HudShowOption.None, "", async (client) =>
            {
                // Robot accounts have their own timeline endpoint; people get page 1 of their user
                // timeline.
                if (User.IsRobot)
                {
                    DjangoResultSet<SweetParent> lilis = await client.GetLiliTimelineAsync(1);
                    items.AddRange(lilis.Items);
                }
                else
                {
                    // For a NAS friend, the profile object itself is inserted as the first
                    // timeline item, ahead of the sweets, so the adapter renders it as a leading
                    // entry.
                    if (User.NAS && CurrentUserManager.Instance.IsFriend(User))
                    {
                        items.Add(User);
                    }
                    DjangoResultSet<SweetParent> userSweets = await client.GetUserTimelineAsync(User.User.ID, 1);
                    items.AddRange(userSweets.Items);
                }
            });
            // View and adapter changes run on the UI thread. The spinner is stopped whether or not
            // a swipe started this load, and the selection is cleared with -1 before the new items
            // replace the old ones.
            RunOnUiThread(() =>
            {
                _swipeContainer.Refreshing = false;
                _adapter.CurrentSelectedIndex = -1;
                _noContentCardView.Visibility = items.IsNotEmpty() ? ViewStates.Gone : ViewStates.Visible;
                _adapter.Items = items.ToArray();
            });
        }

        /// <summary>
        /// Maps the relationship to three looks. Robots get a fixed message and no buttons. Friends
        /// get a friends button and a send-sweet button. Everyone else gets an ask or pending
        /// button, and the second button becomes block or unblock. Each branch resets text,
        /// drawables and alpha, so a later call after a state change overwrites the previous look.
        /// </summary>
        private void ReloadFriendState()
        {
            if (User.IsRobot)
            {
                _descriptionTextView.Visibility = ViewStates.Visible;
                _descriptionTextView.SetText(Resource.String.friendProfileMessageRobot);

                _buttonLayout.Visibility = ViewStates.Gone;

                return;
            }

            _descriptionTextView.Visibility = ViewStates.Gone;
            _buttonLayout.Visibility = ViewStates.Visible;
            if (CurrentUserManager.Instance.IsFriend(User))
            {
                _friendsButton.Alpha = 1;
                _friendsButton.SetText(Resource.String.friendProfileIsFriendText);
                _friendsButton.SetDrawables(Resource.Drawable.AdaptativeAddFriends, 0, 0, 0);

                _sendSweetButton.Visibility = ViewStates.Visible;
                _sendSweetButton.SetText(Resource.String.friendProfileSendNewSweetText); 
                _sendSweetButton.SetDrawables(0, 0, 0, 0);

                return;
            }

            // A pending request is shown dimmed at 0.7 alpha and without an icon. The button stays
            // clickable and leads to the cancel dialog.
            if (CurrentUserManager.Instance.IsPendingFriend(User))
            {
                _friendsButton.Alpha = 0.7f;
                _friendsButton.SetText(Resource.String.friendProfileAskFriendPendingText);
                _friendsButton.SetDrawables(0, 0, 0, 0);
            }
            else
            {
                _friendsButton.Alpha = 1;
                _friendsButton.SetText(Resource.String.friendProfileAskFriendText);
                _friendsButton.SetDrawables(Resource.Drawable.AdaptativeAddFriendsRequest, 0, 0, 0);
            }
            
            if (CurrentUserManager.Instance.IsBlocked(User))
            {
                _sendSweetButton.SetText(Resource.String.friendProfileUnblockUserText);
            }
            else
            {
                _sendSweetButton.SetText(Resource.String.friendProfileBlockUserText);
            }
            // For non-friends this button no longer sends a sweet. SendSweetButtonClicked applies
            // the same IsFriend and IsBlocked checks, so labels and actions stay in step.
            _sendSweetButton.SetDrawables(Resource.Drawable.AdaptativeBlock, 0, 0, 0);
        }

        /// <summary>
        /// Decides again from the current state rather than from the label. Friends get a
        /// delete-or-block choice, pending requests get a cancel confirmation, and anyone else gets
        /// an immediate request with no dialog.
        /// </summary>
        private void FriendsButtonClicked(object sender, EventArgs e)
        {
            if (CurrentUserManager.Instance.IsFriend(User))
            {
                var builder = new AlertDialog.Builder(new ContextThemeWrapper(this, Resource.Style.AlertDialogTheme));
                builder.SetMessage(Resource.String.friendProfileConfirmDeletePopupText);
                builder.SetPositiveButton(Resource.String.deleteButtonText, (posSender, posE) => DeleteFriend().Forget());
                // Choosing block reuses the same builder: it replaces the message and buttons and
                // shows a second dialog, so the first dialog's delete choice is not carried over.
                // The empty neutral label replaces the earlier Cancel, leaving block and cancel as
                // the labelled choices.
                builder.SetNegativeButton(Resource.String.friendProfileBlockFriendText, (posSender, posE) =>
                {
                    builder.SetMessage(Resource.String.friendProfileConfirmBlockPopupText);
                    builder.SetPositiveButton(Resource.String.friendProfileBlockUserText, (posBlockSender, posBlockE) => Block().Forget());
                    builder.SetNegativeButton(Resource.String.cancelButtonText, (negBlockSender, negBlockE) => { });
                    builder.SetNeutralButton("", (neuBlockSender, neuBlockE) => { });
                    builder.Show();
                });
                builder.SetNeutralButton(Resource.String.cancelButtonText, (negSender, negE) => { });
                builder.Show();
            }
            else if (CurrentUserManager.Instance.IsPendingFriend(User))
            {
                var builder = new AlertDialog.Builder(new ContextThemeWrapper(this, Resource.Style.AlertDialogTheme));
                builder.SetMessage(Resource.String.friendProfileCancelAskConfirmPopupText);
                builder.SetPositiveButton(Resource.String.yesButtonText, (posSender, posE) => CancelAsk().Forget());
                builder.SetNegativeButton(Resource.String.noButtonText, (negSender, negE) => { });
                builder.Show();
            }
            else
            {
                AddFriend().Forget();
            }
        }

        private void SendSweetButtonClicked(object sender, EventArgs e)
        {
            if (CurrentUserManager.Instance.IsFriend(User))
            {
                // Friends get the compose screen with this user preselected; its result returns
                // through OnActivityResult and the timeline helper.
                Intent intent = NewSweet.NewSweetActivity.CreateIntent(this, 0, User, SweetType.None, null);
                StartActivityForResult(intent, Constants.NewSweetRequestCode);
            }
            else
            {
                if (CurrentUserManager.Instance.IsBlocked(User))
                {
                    var builder = new AlertDialog.Builder(new ContextThemeWrapper(this, Resource.Style.AlertDialogTheme));
                    builder.SetMessage(Resource.String.friendProfileConfirmUnblockPopupText);
                    builder.SetPositiveButton(Resource.String.friendProfileUnblockUserText, (posSender, posE) => Unblock().Forget());
                    builder.SetNegativeButton(Resource.String.cancelButtonText, (negSender, negE) => { });
                    builder.Show();
                }
                else
                {
                    var builder = new AlertDialog.Builder(new ContextThemeWrapper(this, Resource.Style.AlertDialogTheme));
                    builder.SetMessage(Resource.String.friendProfileConfirmBlockPopupText);
                    builder.SetPositiveButton(Resource.String.friendProfileBlockUserText, (posSender, posE) => Block().Forget());
                    builder.SetNegativeButton(Resource.String.cancelButtonText, (negSender, negE) => { });
                    builder.Show();
                }
            }
        }

        /// <summary>
        /// Runs one relationship request with the ShowError and HUD options. It then resyncs
        /// connections, friends, the base timeline (reset) and page 1 of the current user's sweets.
        /// The error callback performs the same resync, so cached state follows the server even
        /// after a failure. Buttons are redrawn only when the helper returns true; this profile's
        /// own timeline is not reloaded here.
        /// </summary>
        private async System.Threading.Tasks.Task ProcessWSCall(ApiHelper.WSCallAction action)
        {
            bool needDateRefresh = await ApiHelper.ProcessWSCall(this, ApiHelper.HudShowOption.ShowError | ApiHelper.HudShowOption.Show | ApiHelper.HudShowOption.ForceLoading | ApiHelper.HudShowOption.Dismiss, "", 
                async (client) => {
                    await action(client);

                    await CurrentUserManager.Instance.UpdateConnectionsAsync(true);
                    await CurrentUserManager.Instance.UpdateFriendsAsync(true);

                    await CurrentUserManager.Instance.UpdateBaseTimelineAsync(CurrentUserManager.UpdateTimelineMode.Reset);

                    await CurrentUserManager.Instance.UpdateMySweetsAsync(1);
                },
                async (ex, message) => {
                    await CurrentUserManager.Instance.UpdateConnectionsAsync(true);
                    await CurrentUserManager.Instance.UpdateFriendsAsync(true);

                    await CurrentUserManager.Instance.UpdateBaseTimelineAsync(CurrentUserManager.UpdateTimelineMode.Reset);

                    await CurrentUserManager.Instance.UpdateMySweetsAsync(1);
                }
            );
            if (needDateRefresh)
            {
                ReloadFriendState();
            }
        }

        /// <summary>
        /// Removes the friendship. Like the other actions below, it only supplies the request and
        /// leaves the HUD, resync and button redraw to ProcessWSCall.
        /// </summary>
        private async System.Threading.Tasks.Task DeleteFriend()
        {
            await ProcessWSCall(async (client) => {
                await client.PostDeleteConnectAsync(User.User.ID);
            });
        }

        private async System.Threading.Tasks.Task AddFriend()
        {
            await ProcessWSCall(async (client) => {
                await client.PostAskConnectAsync(User.User.ID);
            });
        }

        /// <summary>
        /// A pending request is withdrawn by answering the connection with false for this user's
        /// ID.
        /// </summary>
        private async System.Threading.Tasks.Task CancelAsk()
        {
            await ProcessWSCall(async (client) => {
                await client.PostAnswerConnectAsync(User.User.ID, false);
            });
        }

        /// <summary>
        /// Reachable from the friend dialog and from the second button for non-friends.
        /// </summary>
        private async System.Threading.Tasks.Task Block()
        {
            await ProcessWSCall(async (client) => {
                await client.PostBlockAsync(User.User.ID);
            });
        }

        private async System.Threading.Tasks.Task Unblock()
        {
            await ProcessWSCall(async (client) => {
                await client.PostUnblockAsync(User.User.ID);
            });
        }
    }
}
