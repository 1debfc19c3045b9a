/*
 * Shows one sweet with its author header, mark, number of marks and a list of answers, and reloads
 * them from the server. OnCreate takes the sweet from CurrentUserManager using the ID in the
 * extras. It then wires the header, the buttons and the TimelineAdapter, and calls RefreshContent.
 * RefreshContent fetches the sweet and its answers in one web-service call and stores the sweet
 * back in CurrentUserManager. It then rebuilds the header and the main content view and gives the
 * answers to the adapter. Results from child activities pass through TimelineAdapterHelper, which
 * chooses between a full refresh and redrawing one row. Finish always returns the sweet's ID.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using TordaRix.Droid;
using TordaRix.Droid.UI;
using TordaRix.Django;
using SweetApp.Api;
using SweetApp.Model.Sweets;
using SweetApp.Droid.Components;
using SweetApp.Droid.NewSweet;
using SweetApp.Droid.Timeline;
using SweetApp.UI.Timeline;

namespace SweetApp.Droid.SweetDetails
{
	[Activity(WindowSoftInputMode = SoftInput.AdjustPan, ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]
	public class SweetDetailsActivity : Activity, ILongPressContainer
	{
		#region Properties

		/// <summary>
		/// Handlers and RefreshContent read Sweet.ID, so this must be set before they run.
		/// RefreshContent replaces it after each fetch.
		/// </summary>
		SweetParent Sweet { get; set; }

		public TimelineAdapter.LongPressCompletion CurrentLongPressCompletion { get; set; }

		public ITimelineItem CurrentItem { get; set; }

		ViewGroup _mainContentView;

		TintCircleImageView _avatarImageView;
		TintTextView _nameTextView;
		TintTextView _dateTextView;
		TintCircleImageView _visibilityImageView;

		NotationView _notationView;
		TintTextView _markTextView;
		TintTextView _nbMessagesTextView;

		SwipeRefreshLayout _swipeContainer;
		RecyclerView _recyclerView;
		RecyclerView.LayoutManager _layoutManager;
		TimelineAdapter _adapter;

		ViewGroup _noContentView;

		TintImageButton _backButton;
		TintImageButton _answerButton;

		/// <summary>
		/// Holds the view for the sweet's own content; it is swapped out on every refresh.
		/// </summary>
		ITimelineContentViewHolder _mainContentViewHolder;

		#endregion

		#region Creation

		public static Intent CreateIntent(Context context, int sweetID)
		{
			var intent = new Intent(context, typeof(SweetDetailsActivity));
			// An ID of 0 adds no extra, and OnCreate then leaves Sweet unset.
			if (sweetID != 0)
				intent.PutExtra(Constants.SweetDetailsExtraSweetId, sweetID);
			return intent;
		}

		#endregion

		#region Life cycle

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			var extras = Intent.Extras;
			if (extras != null)
			{
				var sweetId = extras.GetInt(Constants.SweetDetailsExtraSweetId, 0);
				if (sweetId != 0)
					Sweet = CurrentUserManager.Instance.GetSweet(sweetId);
			}

			SetContentView(Resource.Layout.sweet_detail);

			var backgroundView = FindViewById<ViewGroup>(Resource.Id.View_Root);
			// Vertical gradient from turquoise at the top to red at the bottom.
			backgroundView.Background = new GradientDrawable(GradientDrawable.Orientation.TopBottom, new int[]
			{
				Resources.GetColorCompat(Resource.Color.turquoise, Theme),
				Resources.GetColorCompat(Resource.Color.red, Theme)
			});

			_avatarImageView = FindViewById<TintCircleImageView>(Resource.Id.GiphyImageView_Avatar);
			_nameTextView = FindViewById<TintTextView>(Resource.Id.TextView_Name);
			_avatarImageView.Click += UserClicked;
			_nameTextView.Click += UserClicked;

			_dateTextView = FindViewById<TintTextView>(Resource.Id.TextView_Date);
			_visibilityImageView = FindViewById<TintCircleImageView>(Resource.Id.GiphyImageView_Visibility);

			_mainContentView = FindViewById<ViewGroup>(Resource.Id.View_TimelineItemHolder);
			_mainContentView.Click += (sender, e) => TimelineAdapterHelper.HandleDetailsClick(Sweet, this, this);
			// If the long-press action reports that a reload is needed, the screen closes, and
			// Finish returns the ID.
			_mainContentView.LongClick += (sender, e) => TimelineAdapterHelper.HandleLongPress(Sweet, this, this, this, needReload =>
			{
				if (needReload)
					Finish();
			});

			_markTextView = FindViewById<TintTextView>(Resource.Id.TextView_Mark);
			_notationView = FindViewById<NotationView>(Resource.Id.NotationView_Notation);
			_nbMessagesTextView = FindViewById<TintTextView>(Resource.Id.TextView_NbMessages);

			_backButton = FindViewById<TintImageButton>(Resource.Id.Button_Back);
			_backButton.Click += (sender, e) => OnBackPressed();

			_answerButton = FindViewById<TintImageButton>(Resource.Id.Button_Answer);
			_answerButton.Click += (sender, e) =>
			{
				// Opens the composer for a text sweet that answers this one. Its result comes back
				// through OnActivityResult.
				var intent = NewSweetActivity.CreateIntent(this, Sweet.ID, null, SweetType.Text, null);
				StartActivityForResult(intent, Constants.NewSweetRequestCode);
			};

			_swipeContainer = FindViewById<SwipeRefreshLayout>(Resource.Id.View_SwipeToRefreshContainer);
			_swipeContainer.SetColorSchemeResources(Resource.Color.turquoise, Resource.Color.red);
			// Pull-to-refresh passes no HUD, because the swipe spinner already shows progress.
			_swipeContainer.Refresh += (sender, e) => RefreshContent(false).Forget();

			_recyclerView = FindViewById<RecyclerView>(Resource.Id.Recycler_Elements);
			_layoutManager = new LinearLayoutManager(this);
			_recyclerView.SetLayoutManager(_layoutManager);
			_recyclerView.AddItemDecoration(new VerticalSpaceItemDecoration(5));
			_adapter = new TimelineAdapter(this, _recyclerView, false);
			// Reloads triggered by actions on answers show the refresh HUD.
			TimelineAdapterHelper.SetCommonBehavior(_adapter, this, this, needReload =>
			{
				if (needReload)
					RefreshContent(true).Forget();
			});
			_recyclerView.SetAdapter(_adapter);

			_noContentView = FindViewById<ViewGroup>(Resource.Id.View_NoContent);

			RefreshContent(true).Forget();
		}

		protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
		{
			base.OnActivityResult(requestCode, resultCode, data);
			// The helper's return value is a code: -2 means do nothing, any other negative value
			// means reload everything, and a value of 0 or more is the adapter position to redraw.
			// For example, 3 redraws row 3 and -1 reloads the page.
			var result = TimelineAdapterHelper.OnActivityResult(_adapter, this, requestCode, resultCode, data);
			if (result != -2)
				_recyclerView.Post(() =>
				{
					if (result < 0)
						RefreshContent(true).Forget();
					else
						_adapter.NotifyItemChanged(result);
				});
		}

		#endregion

		#region Methods

		public async Task RefreshContent(bool showHud)
		{
			ITimelineItem[] items = null;
			// The page is rebuilt from Sweet after the call whatever its outcome. items stays null
			// unless the answers fetch completes.
			await ApiHelper.ProcessWSCall(this, showHud ? ApiHelper.HudShowOption.ShowRefresh : ApiHelper.HudShowOption.None, "", async client =>
			{
				var sweetParent = await client.GetSweetParent(Sweet.ID);
				// Sweet is replaced by the copy that UpdateSweet returns from CurrentUserManager.
				Sweet = CurrentUserManager.Instance.UpdateSweet(sweetParent);
				var answers = await client.GetSweetAnswers(Sweet.ID);
				items = answers.Items;
			});

			_avatarImageView.SetImageUrlAsync(this, Resource.Drawable.Avatar, Resource.Color.white, Sweet.Applicant.AvatarUrl).Forget();
			_nameTextView.Text = Sweet.Applicant.FullName;

			// Short time format. A second line with day, month and year is added only when the
			// sweet is not from today.
			_dateTextView.Text = Sweet.DateOffset.LocalDateTime.ToString("t");

			if (DateTime.Now.Date != Sweet.DateOffset.LocalDateTime.Date)
				_dateTextView.Text += "\n" + Sweet.DateOffset.LocalDateTime.ToString("dd MMM yyyy");

			if (Sweet.ShowVisibility && Sweet.TimelineRecipient != null)
			{
				_visibilityImageView.Visibility = ViewStates.Visible;
				_visibilityImageView.SetRecipientImageUrlAsync(this, Resource.Drawable.Avatar, Resource.Color.white, Sweet.TimelineRecipient).Forget();
			}
			else
				_visibilityImageView.Visibility = ViewStates.Gone;

			// The old content view is removed first, so only one sits in the container.
			if (_mainContentViewHolder != null)
				_mainContentViewHolder.View.RemoveFromParent();

			// When this returns null, the container stays empty.
			_mainContentViewHolder = TimelineItemHelper.GetTimelineContentView(Sweet, this);
			if (_mainContentViewHolder != null)
			{
				_mainContentViewHolder.RemoveBottomMarginIfNeeded();
				_mainContentView.AddView(_mainContentViewHolder.View);
				await _mainContentViewHolder.BindAsync(Sweet, Sweet.ShowAdditionalAction);
			}

			NotationViewHelper.UpdateWithProgress(_notationView, Sweet.GlobalMark);

			// A null or negative mark counts as no mark. Otherwise it is cast to int, so 72.6 is
			// shown as 72.
			if (Sweet.GlobalMark != null && (float)Sweet.GlobalMark >= 0)
			{
				_markTextView.Text = _.sf(Resource.String.notation_presentation, ((int)Sweet.GlobalMark).ToString("D"));
				_markTextView.SetTextColor(Resources.GetColorStateListCompat(Resource.Color.turquoise, Theme));
			}
			else
			{
				_markTextView.Text = _.s(Resource.String.notation_no_note_presentation);
				_markTextView.SetTextColor(Resources.GetColorStateListCompat(Resource.Color.white, Theme));
			}

			// The count is shown only when it is positive; null or 0 shows the no-note text.
			if (Sweet.NbMarks != null && Sweet.NbMarks > 0)
			{
				_nbMessagesTextView.Text = _.sf(Resource.String.nb_message_presentation, Sweet.NbMarks.Value.ToString("D"));
				_nbMessagesTextView.SetTextColor(Resources.GetColorStateListCompat(Resource.Color.turquoise, Theme));
			}
			else
			{
				_nbMessagesTextView.Text = _.s(Resource.String.nb_message_no_note_presentation);
				_nbMessagesTextView.SetTextColor(Resources.GetColorStateListCompat(Resource.Color.white, Theme));
			}

			RunOnUiThread(() =>
			{
				_swipeContainer.Refreshing = false;

				// The empty-state view appears whenever IsNotEmpty is false for items.
				_noContentView.Visibility = (items.IsNotEmpty()
									? ViewStates.Gone
									: ViewStates.Visible);

				_adapter.Items = items;
			});
		}

		/// <summary>
		/// Every Finish, including the one after a long press that needs a reload, reports
		/// Result.Ok with the current sweet's ID.
		/// </summary>
		public override void Finish()
		{
			var data = new Intent();
			data.PutExtra(Constants.SweetDetailsExtraSweetId, Sweet.ID);
			SetResult(Result.Ok, data);
			base.Finish();
		}

		void UserClicked(object sender, EventArgs e)
		{
			// CreateIntent may return null, and then no profile is opened.
			var intent = global::SweetApp.Droid.Friends.PublicProfileActivity.CreateIntent(this, Sweet.Applicant);
			if (intent != null)
				StartActivity(intent);
		}
		#endregion
	}
}
