/*
 * Main tabbed screen with five bottom buttons. Indexes 0, 1, 3 and 4 swap a fragment into
 * main_tab_container, and index 2 instead launches NewSweetActivity for a result. TabButtonClicked
 * is the single entry point for tabs: it highlights the button, moves the selector bar, and slides
 * the new fragment in from the side that matches the index order. OnResume reapplies the current
 * tab (the timeline on first launch) and subscribes to CurrentUserUpdated, and OnPause
 * unsubscribes, so the dot indicators refresh only while the screen is in the foreground. A
 * confirmed new sweet shows a success view and reloads the timeline if that tab is showing.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Views.InputMethods;
using Android.Widget;
using TordaRix.Droid;
using TordaRix.Droid.Animations;
using TordaRix.Droid.UI;
using SweetApp.Api;
using SweetApp.Droid.Components;
using SweetApp.Droid.Friends;
using SweetApp.Droid.MyProfile;
using SweetApp.Droid.NewSweet;
using SweetApp.Droid.Settings;
using SweetApp.Droid.Timeline;
using SweetApp.Model.Sweets;
using SweetApp.Model.Users;
using SweetApp.UI;


namespace SweetApp.Droid.Main
{
	[Activity(LaunchMode = LaunchMode.SingleInstance, WindowSoftInputMode = SoftInput.AdjustPan,
			  ScreenOrientation = ScreenOrientation.Portrait)]
	public class MainActivity : AppCompatActivity
	{
		ViewGroup _timelineButton;
		View _timelineDotView;
		ViewGroup _friendsButton;
		View _friendsDotView;
		TintImageButton _newSweetButton;
		TintImageButton _profileButton;
		TintImageButton _settingsButton;
		View[] _tabButtons;
		/// <summary>
		/// -1 means no tab has been shown yet, and OnResume maps it to tab 0.
		/// </summary>
		int _currentTabIndex = -1;
		/// <summary>
		/// Null until the first fragment is committed. Both SelectTabButton and TabButtonClicked
		/// check it to decide whether to animate.
		/// </summary>
		Fragment _currentFragment;
		View _tabSelector;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SetContentView(Resource.Layout.Activity_Main);

			_timelineButton = FindViewById<ViewGroup>(Resource.Id.main_tab_timeline_button);
			_timelineButton.Click += (sender, e) => {
				TabButtonClicked(0);
			};
			_timelineDotView = FindViewById<View>(Resource.Id.main_tab_timeline_button_dot);

			_friendsButton = FindViewById<ViewGroup>(Resource.Id.main_tab_friends_button);
			_friendsButton.Click += (sender, e) => {
				TabButtonClicked(1);
			};
			_friendsDotView = FindViewById<View>(Resource.Id.main_tab_friends_button_dot);

			_newSweetButton = FindViewById<TintImageButton>(Resource.Id.main_tab_new_sweet_button);
			_newSweetButton.Click += (sender, e) => {
				TabButtonClicked(2);
			};

			_profileButton = FindViewById<TintImageButton>(Resource.Id.main_tab_profile_button);
			_profileButton.Click += (sender, e) => {
				TabButtonClicked(3);
			};

			_settingsButton = FindViewById<TintImageButton>(Resource.Id.main_tab_settings_button);
			_settingsButton.Click += (sender, e) => {
				TabButtonClicked(4);
			};

			// The array order must match the indexes the click handlers pass, because
			// TabButtonClicked looks up _tabButtons[index]. Slot 2 holds the new-sweet button,
			// which is never selected.
			_tabButtons = new View[]{_timelineButton, _friendsButton,
				_newSweetButton, _profileButton, _settingsButton};

			_tabSelector = FindViewById<View>(Resource.Id.main_tab_selector);

			GooglePlayServicesHelper.IsGooglePlayServicesAvailable(this);
		}

		void CurrentUserUpdated(object sender, EventArgs e) {
			RefreshDotViews();
		}

		protected override void OnResume()
		{
			base.OnResume();
			GooglePlayServicesHelper.IsGooglePlayServicesAvailable(this);
			// TabButtonClicked does nothing when the index equals _currentTabIndex, so resuming on
			// the same tab keeps the existing fragment. The first resume shows the timeline
			// without a slide.
			TabButtonClicked(_currentTabIndex < 0 ? 0 : _currentTabIndex);
			// Adding the handler here and removing it in OnPause keeps exactly one subscription
			// per foreground period.
			CurrentUserManager.Instance.CurrentUserUpdated += CurrentUserUpdated;
			RefreshDotViews();
		}

		protected override void OnPause()
		{
			base.OnPause();
			CurrentUserManager.Instance.CurrentUserUpdated -= CurrentUserUpdated;
		}

		void RefreshDotViews()
		{
			// The updates are posted to the UI thread, so this can be called from the
			// CurrentUserUpdated handler whatever thread raises that event. Invisible keeps the
			// dots' layout space, so the buttons don't shift.
			RunOnUiThread(() => {
				_timelineDotView.Visibility = 
					CurrentUserManager.Instance.HasUnreadNotification
				   ? ViewStates.Visible : ViewStates.Invisible;
				_friendsDotView.Visibility = 
					CurrentUserManager.Instance.ConnectionsReceived.IsNotEmpty() 
				    ? ViewStates.Visible : ViewStates.Invisible;			
			});
		}

		void TabButtonClicked(int index)
		{
			// Index 2 never becomes the current tab: selection, selector and fragment stay as they
			// were, and the result comes back through OnActivityResult.
			if (index == 2)
			{
				// New sweet.
				var newSweetIntent = NewSweetActivity.CreateIntent(this);
                StartActivityForResult(newSweetIntent, Constants.NewSweetRequestCode);
				return;
			}
			if (_currentTabIndex != index)
			{

				var view = _tabButtons[index];
				SelectTabButton(view);

				Fragment fragment = null;

				switch(index)
				{
				case 0:
					fragment = new TimelineFragment();
					break;
				case 1:
					fragment = new FriendsFragment();
					break;
				case 3:
					fragment = new MyProfileFragment();
					break;
				case 4:
					fragment = new SettingsFragment();
					break;
				}


				if (fragment != null)
				{
					var trans = FragmentManager.BeginTransaction();
					if (_currentFragment != null)
					{
						// Example: going from tab 1 to tab 3 brings the new fragment in from the
						// right, and going from 3 to 0 brings it in from the left. There is no
						// animation when no fragment has been shown yet.
						if (_currentTabIndex < index)
						{
							
							trans.SetCustomAnimations(Resource.Animation.right_in, Resource.Animation.left_out);
						}
						else
						{
							trans.SetCustomAnimations(Resource.Animation.left_in, Resource.Animation.right_out);
						}
					}
					trans.Replace(Resource.Id.main_tab_container, fragment);
					trans.Commit();
				}

				// Both fields update after the commit, so the next click compares against this tab
				// for its direction and its no-op check.
				_currentTabIndex = index;
				_currentFragment = fragment;
			}
		}

		void SelectTabButton(View btn)
		{
			foreach (var view in _tabButtons)
			{
				view.Selected = false;
			}
			btn.Selected = true;
			// The selector slides to the clicked button's x position. On the first selection the
			// duration is 0, so it jumps into place instead of animating from its layout position.
			var animation = new FrameAnimation(_tabSelector) { ToX = btn.GetX() };
			if (_currentFragment == null)
			{
				animation.Duration = 0;
			}
			else
			{
				animation.Duration = Resources.GetInteger(Android.Resource.Integer.ConfigMediumAnimTime);
			}
			_tabSelector.StartAnimation(animation);
		}

		protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
		{
			if (requestCode == Constants.NewSweetRequestCode)
			{
				//Respond to NewSweetActivity
				if (resultCode == Result.Ok)
				{
					// Extras are read only on Result.Ok, where NewSweetActivity is expected to
					// supply them.
					var hasNewSweet = data.Extras.GetBoolean(Constants.NewSweetExtraHasNewSweet);
					if (hasNewSweet)
					{
						SuccessViewManager.ShowRandomView(this);

						if (_currentTabIndex == 0)
						{
							// Tab 0 always holds a TimelineFragment from TabButtonClicked, so the
							// cast matches whenever the index is 0.
							var fragment = _currentFragment as TimelineFragment;
							fragment.ReloadContent();
						}
					}
				}
			}
		}
	}
}
