/*
 * Shows the signed-in user's profile header, a two-state NAS switch and two tabbed lists of
 * sweets, and keeps them in step with CurrentUserManager. OnCreateView wires up the views, the
 * TimelineAdapter and the swipe refresh, then calls Refresh, which updates the header on the UI
 * thread and asks ReloadSweets to load the current tab. No list loads until a tab is chosen:
 * OnResume selects the inbox the first time, and _currentTabIndex drives both the loading and the
 * selector animation. SetNASState animates the NAS switch and posts the change to the server,
 * reverting the switch if the call fails. The header also refreshes on CurrentUserUpdated while
 * the fragment is resumed, and on the Ok result from EditProfileActivity.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using TordaRix.Droid;
using TordaRix.Droid.Animations;
using TordaRix.Droid.UI;
using SweetApp.Api;
using SweetApp.Droid.Timeline;

namespace SweetApp.Droid.MyProfile
{
    public class MyProfileFragment : Android.App.Fragment
    {
        #region - Private Members -

        /// <summary>
        /// Cached full width of the NAS icon in pixels; 0 means it has not been read yet, so the
        /// dimension is looked up on any access that still finds 0.
        /// </summary>
        private int _nasIconWidth;
        private int NasIconWidth
        {
            get
            {
                if (_nasIconWidth == 0)
                {
                    _nasIconWidth = Resources.GetDimensionPixelSize(Resource.Dimension.nas_icon_width);
                }
                return _nasIconWidth;
            }
        }

        #endregion
        #region - Constructors -
        #endregion
        #region - Overridden Public Methods -

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var v = inflater.Inflate(Resource.Layout.fragment_my_profile, container, false);

            _avatarImageView = v.FindViewById<TintCircleImageView>(Resource.Id.my_profile_avatar);
            _nameTextView = v.FindViewById<TintTextView>(Resource.Id.my_profile_name);
            _markTextView = v.FindViewById<TintTextView>(Resource.Id.my_profile_mark);
            _editButton = v.FindViewById<TintButton>(Resource.Id.my_profile_edit);
            _nasKOLayout = v.FindViewById<ViewGroup>(Resource.Id.my_profile_nas_ko_layout);
            _nasKOImageView = v.FindViewById<TintImageView>(Resource.Id.my_profile_nas_ko_image);
            _nasOKLayout = v.FindViewById<ViewGroup>(Resource.Id.my_profile_nas_ok_layout);
            _nasOKImageView = v.FindViewById<TintImageView>(Resource.Id.my_profile_nas_ok_image);
            _nasSubtitle = v.FindViewById<TintTextView>(Resource.Id.my_profile_nas_subtitle);
            _inboxButton = v.FindViewById<TintButton>(Resource.Id.my_profile_tab_inbox);
            _mySweetsButton = v.FindViewById<TintButton>(Resource.Id.my_profile_tab_my_sweets);
            _tabSelector = v.FindViewById<View>(Resource.Id.my_profile_tab_selector);
            _recyclerLayout = v.FindViewById<ViewGroup>(Resource.Id.my_profile_recyclerview_layout);
            _recyclerView = v.FindViewById<RecyclerView>(Resource.Id.my_profile_recyclerview);
            _noContentCardView = v.FindViewById<CardView>(Resource.Id.my_profile_card);
            _noContentTextView = v.FindViewById<TintTextView>(Resource.Id.my_profile_card_text);

            // Paints the list area with a top-to-bottom gradient between the two grey theme
            // colors.
            _recyclerLayout.Background = new Android.Graphics.Drawables.GradientDrawable(Android.Graphics.Drawables.GradientDrawable.Orientation.TopBottom, new[] { (int)Resources.GetColorCompat(Resource.Color.greyGradientBegin, Activity.Theme), (int)Resources.GetColorCompat(Resource.Color.greyGradientEnd, Activity.Theme) });

            // The request code lets OnActivityResult recognise the edit screen's result and
            // refresh the header.
            _editButton.Click += (sender, e) =>
            {
                var intent = EditProfileActivity.CreateIntent(Activity);
                StartActivityForResult(intent, Constants.EditProfileRequestCode);
            };

            // Tapping the KO side asks for NAS on and tapping the OK side asks for it off; both
            // animate, and SetNASState returns early when the state already matches.
            _nasKOLayout.Click += (sender, e) =>
            {
                SetNASState(true, true, false).Forget();
            };

            _nasOKLayout.Click += (sender, e) =>
            {
                SetNASState(false, true, false).Forget();
            };

            // The order must match the tab constants, because TabButtonClicked indexes this array
            // with TabInbox (0) and TabMine (1).
            _tabButtons = new[]
            {
                _inboxButton,
                _mySweetsButton
            };

            _inboxButton.Click += (sender, e) =>
            {
                TabButtonClicked(TabInbox);
            };

            _mySweetsButton.Click += (sender, e) =>
            {
                TabButtonClicked(TabMine);
            };

            _swipeContainer = v.FindViewById<SwipeRefreshLayout>(Resource.Id.my_profile_swipe_container);
            _swipeContainer.SetColorSchemeResources(Resource.Color.greyGradientBegin, Resource.Color.greyGradientEnd);
            // Pull-to-refresh always fetches from the server and hides the progress HUD, since the
            // swipe spinner already shows progress; ReloadSweets turns the spinner off.
            _swipeContainer.Refresh += (sender, e) =>
            {
                ReloadSweets(true, false).Forget();
            };

            _layoutManager = new LinearLayoutManager(Activity);
            _recyclerView.SetLayoutManager(_layoutManager);
            _recyclerView.AddItemDecoration(new VerticalSpaceItemDecoration(5));

            _adapter = new TimelineAdapter(Activity, _recyclerView, false);
            // The adapter reports when its actions need fresh data, and the whole profile, header
            // and list, is then refreshed.
            _adapter.SetCommonBehavior(Activity, this, (bool needReload) =>
            {
                if (needReload)
                {
                    Refresh().Forget();
                }
            });

            _recyclerView.SetAdapter(_adapter);

            // Posting delays the first NAS layout until after the view is laid out, because
            // SetNASState uses _nasKOLayout.Width, which is 0 before layout. force makes it apply
            // the stored state without animation even though the state equals user.NAS.
            v.Post(new Java.Lang.Runnable(() =>
            {
                SetNASState(CurrentUserManager.Instance.CurrentUser.NAS, false, true).Forget();
            }));

            // On the first creation no tab is selected yet, so the list part of Refresh returns
            // early and only the header is filled.
            Refresh().Forget();

            return v;
        }

        public override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // How the adapter's code is handled: -2 leaves the list alone, any other negative
            // value reloads the current tab with the HUD, and a value of 0 or more is the row to
            // redraw.
            var result = _adapter.OnActivityResult(Activity, requestCode, resultCode, data);

            if (result != -2)
            {
                // Posting runs the update on the RecyclerView's queue, after the current result
                // handling has finished.
                _recyclerView.Post(() =>
                {
                    if (result < 0)
                    {
                        ReloadSweets(false, true).Forget();
                    }
                    else
                    {
                        _adapter.NotifyItemChanged(result);
                    }
                });
            }

            if (requestCode == Constants.EditProfileRequestCode && resultCode == Android.App.Result.Ok)
            {
                // The only Ok result EditProfileActivity sets carries this extra as true; cancel
                // or back leave the result not Ok, so this block is skipped.
                var updated = data.Extras.GetBoolean(Constants.EditProfileExtraUpdated);
                if (updated)
                {
                    Refresh().Forget();
                }
            }
        }

        public override void OnResume()
        {
            base.OnResume();
            // On the first resume _currentTabIndex is -1, so the inbox is selected and loaded.
            // Later resumes pass the current index, which TabButtonClicked ignores, so coming back
            // does not reload the list.
            TabButtonClicked(_currentTabIndex < 0 ? TabInbox : _currentTabIndex);
            // The handler is attached only while the fragment is resumed and removed in OnPause,
            // so it is added once per resume and does not fire while the fragment is paused.
            CurrentUserManager.Instance.CurrentUserUpdated += CurrentUserUpdated;
        }

        public override void OnPause()
        {
            base.OnPause();
            CurrentUserManager.Instance.CurrentUserUpdated -= CurrentUserUpdated;
        }

        #endregion
        #region - Private Methods -

        private void CurrentUserUpdated(object sender, EventArgs e)
        {
            Refresh().Forget();
        }

        /// <summary>
        /// The header fields are set inside RunOnUiThread so Refresh can be called from event
        /// handlers on any thread. When Activity is null the header is skipped, but the list reload
        /// still runs.
        /// </summary>
        private async Task Refresh()
        {
            Activity?.RunOnUiThread(() =>
            {
                var user = CurrentUserManager.Instance.CurrentUser;
                _nameTextView.Text = user.FullName;
                SetNASState(user.NAS, false, true).Forget();
                // A negative SweetLevel means no level. For example, level 3 is formatted as "3"
                // into profile_mark, while -1 shows profile_mark_no_level.
                if (user.SweetLevel >= 0)
                {
                    _markTextView.Text = TordaRix.Droid._.sf(Resource.String.profile_mark, user.SweetLevel.ToString("D"));
                }
                else
                {
                    _markTextView.SetText(Resource.String.profile_mark_no_level);
                }
                BitmapHelper.SetImageUrlAsync(_avatarImageView, Activity, Resource.Drawable.avatar_default, Resource.Color.greyGradientBegin, user.AvatarUrl).Forget();
            });

            await ReloadSweets(false, true);
        }

        /// <summary>
        /// Reads the cached list for the current tab and fetches page 1 from the server only when
        /// that list is null or empty or forceRefresh is set. The list, the empty-state card and
        /// the swipe spinner are then updated on the UI thread.
        /// </summary>
        private async Task ReloadSweets(bool forceRefresh, bool showHud)
        {
            // There is nothing to load before a tab has been selected.
            if (_currentTabIndex < 0)
            {
                return;
            }

            var noContentTextId = 0;
            SweetApp.UI.Timeline.ITimelineItem[] items = null;
            switch (_currentTabIndex)
            {
                case TabInbox:
                    items = CurrentUserManager.Instance.GetMySweetsInbox();
                    noContentTextId = Resource.String.sweets_no_content_inbox;
                    break;
                case TabMine:
                    items = CurrentUserManager.Instance.GetMySweetsMine();
                    noContentTextId = Resource.String.sweets_no_content_my_sweets;
                    break;
            }

            if (items.IsNullOrEmpty() || forceRefresh)
            {
                await ApiHelper.ProcessWSCall(Activity, showHud ? ApiHelper.HudShowOption.ShowDismiss : ApiHelper.HudShowOption.DoNotShow, "", async client =>
                {
                    // After the fetch, items is re-read for the tab that is current at that
                    // moment; if the call fails before then, items keeps the cached value read
                    // above.
                    await CurrentUserManager.Instance.UpdateMySweetsAsync(1);
                    switch (_currentTabIndex)
                    {
                        case TabInbox:
                            items = CurrentUserManager.Instance.GetMySweetsInbox();
                            break;
                        case TabMine:
                            items = CurrentUserManager.Instance.GetMySweetsMine();
                            break;
                    }
                });
            }

            Activity?.RunOnUiThread(() =>
            {
                try
                {
                    // Stops the pull-to-refresh spinner and clears the adapter's selection before
                    // the new items are swapped in; the card shows the tab's no-content text when
                    // there are no items.
                    _swipeContainer.Refreshing = false;
                    _adapter.CurrentSelectedIndex = -1;
                    _noContentCardView.Visibility = items.IsNotEmpty() ? ViewStates.Gone : ViewStates.Visible;
                    _noContentTextView.SetText(noContentTextId);
                    _adapter.Items = items;
                }
                catch (Exception ex)
                {
                    // Exceptions from the UI update are written to the console and not rethrown.
                    Console.WriteLine(ex);
                }
            });
        }

        /// <summary>
        /// Choosing the tab already shown does nothing; otherwise the selector moves, the index is
        /// stored and the tab's list loads with the HUD.
        /// </summary>
        private void TabButtonClicked(int index)
        {
            if (_currentTabIndex != index)
            {
                var tabBtn = _tabButtons[index];
                SelectTabButton(tabBtn);
                // The index is stored only after SelectTabButton, which depends on still seeing -1
                // on the first selection.
                _currentTabIndex = index;
                ReloadSweets(false, true).Forget();
            }
        }

        /// <summary>
        /// Marks only btn as selected and slides _tabSelector to btn's x position; the first
        /// selection jumps there with duration 0 instead of animating from its layout position.
        /// </summary>
        private void SelectTabButton(TintButton btn)
        {
            foreach (var b in _tabButtons)
            {
                b.Selected = false;
            }

            btn.Selected = true;

            var animation = new FrameAnimation(_tabSelector)
            {
                ToX = btn.GetX()
            };

            if (_currentTabIndex == -1)
            {
                animation.Duration = 0;
            }
            else
            {
                animation.Duration = Resources.GetInteger(Android.Resource.Integer.ConfigMediumAnimTime);
            }

            _tabSelector.StartAnimation(animation);
        }

        /// <summary>
        /// Moves the two NAS panels to show the requested state and, when that state differs from
        /// the user's stored flag, posts it to the server. Unless force is set, a request that
        /// matches user.NAS returns at once.
        /// </summary>
        private async Task SetNASState(bool nas, bool animated, bool force)
        {
            var user = CurrentUserManager.Instance.CurrentUser;

            if (!force && user != null && nas == user.NAS)
                return;

            Android.Animation.ObjectAnimator kOSlideOutAnimator = null;
            FrameAnimation kOIconScaleAnimator = null;
            Android.Animation.ObjectAnimator oKSlideInAnimator = null;
            FrameAnimation oKIconScaleAnimator = null;
            var iconResizedWidth = Resources.GetDimensionPixelSize(Resource.Dimension.nas_icon_width_resized);
            // Slide distance, for example: a 300 px KO panel with a 60 px resized icon moves 240
            // px, which leaves a strip as wide as the shrunken icon in view.
            var width = _nasKOLayout.Width - iconResizedWidth;

            // For on, the KO panel slides in from -width to 0 and its icon grows to full width,
            // while the OK panel slides right by width and its icon shrinks; off reverses every
            // move.
            if (nas)
            {
                kOSlideOutAnimator = Android.Animation.ObjectAnimator.OfFloat(_nasKOLayout, "TranslationX", -width, 0);
                kOIconScaleAnimator = new FrameAnimation(_nasKOImageView)
                {
                    ToWidth = NasIconWidth
                };
                oKSlideInAnimator = Android.Animation.ObjectAnimator.OfFloat(_nasOKLayout, "TranslationX", 0, width);
                oKIconScaleAnimator = new FrameAnimation(_nasOKImageView)
                {
                    ToWidth = iconResizedWidth
                };
            }
            else
            {
                kOSlideOutAnimator = Android.Animation.ObjectAnimator.OfFloat(_nasKOLayout, "TranslationX", 0, -width);
                kOIconScaleAnimator = new FrameAnimation(_nasKOImageView)
                {
                    ToWidth = iconResizedWidth
                };
                oKSlideInAnimator = Android.Animation.ObjectAnimator.OfFloat(_nasOKLayout, "TranslationX", width, 0);
                oKIconScaleAnimator = new FrameAnimation(_nasOKImageView)
                {
                    ToWidth = NasIconWidth
                };
            }

            // A duration of 0 makes the panels jump straight to their end positions, which is what
            // state restoration uses.
            var duration = 0;
            if (animated)
            {
                duration = Activity.Resources.GetInteger(Android.Resource.Integer.ConfigShortAnimTime);
            }

            kOSlideOutAnimator.SetDuration(duration);
            kOIconScaleAnimator.Duration = duration;
            oKSlideInAnimator.SetDuration(duration);
            oKIconScaleAnimator.Duration = duration;

            kOSlideOutAnimator.Start();
            _nasKOImageView.StartAnimation(kOIconScaleAnimator);

            oKSlideInAnimator.Start();
            _nasOKImageView.StartAnimation(oKIconScaleAnimator);

            // Invisible, unlike Gone, keeps the subtitle's space, so the layout does not shift.
            _nasSubtitle.Visibility = nas ? ViewStates.Visible : ViewStates.Invisible;

            // The server is called only for a real change; forced calls whose state already
            // matches user.NAS only redraw.
            if (nas != user.NAS)
            {
                await ApiHelper.ProcessWSCall(Activity, ApiHelper.HudShowOption.ShowDismiss, "", async client =>
                {
                    await client.PostNASAsync(nas);
                    user = await CurrentUserManager.Instance.RefreshCurrentUserAsync();
                }, async (ex, message) =>
                {
                    await SetNASState(!nas, true, true);
                });
            }
        }

        #endregion
        #region - Public Nested Types -
        #endregion
        #region - Fields -

        private const int TabInbox = 0;
        private const int TabMine = 1;

        private TintCircleImageView _avatarImageView;
        private TintTextView _nameTextView;
        private TintTextView _markTextView;
        private TintButton _editButton;
        private ViewGroup _nasKOLayout;
        private TintImageView _nasKOImageView;
        private ViewGroup _nasOKLayout;
        private TintImageView _nasOKImageView;
        private TintTextView _nasSubtitle;
        private TintButton _inboxButton;
        private TintButton _mySweetsButton;
        private View _tabSelector;
        private SwipeRefreshLayout _swipeContainer;
        private ViewGroup _recyclerLayout;
        private RecyclerView _recyclerView;
        private RecyclerView.LayoutManager _layoutManager;
        private TimelineAdapter _adapter;
        private CardView _noContentCardView;
        private TintTextView _noContentTextView;
        private TintButton[] _tabButtons;

        private int _currentTabIndex = -1;

        #endregion
    }
}
