/*
 * Defines the request codes and intent extra keys shared by the Android screens, and the abstract
 * base fragment for composing a sweet. The fragment inflates a common layout, sends the cancel and
 * OK buttons to abstract handlers, and manages a recipient bar. The recipient comes from
 * TargetUser or SweetParent, which also lock the picker. Otherwise it comes from a picker activity
 * whose result is read in OnActivityResult and shown on the next OnResume. Subclasses supply Type
 * and CreateSweet, add their own UI through LoadContentView, and call PostSweet, which finishes
 * the activity with an OK result on success.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using SweetApp.UI.Recipient;
using TordaRix.Droid.UI;
using Android.Views.Animations;
using System;
using SweetApp.Model.Sweets;
using SweetApp.Model.Users;
using TordaRix.Droid;
using Android.Widget;
using SweetApp.Api;
using SweetApp.Helpers;
using SweetApp.Droid.NewSweet;
using Android.Webkit;
using System.Threading.Tasks;
using TordaRix.Droid.Navigation;
using Android.Views.InputMethods;

namespace SweetApp.Droid
{
	public static class Constants
	{
		/// <summary>
		/// Re-exports the shared-project key so Android code can read it from this class too.
		/// </summary>
		public static readonly string IntroShownPrefKey = SweetApp.Constants.IntroShownPrefKey;
		public const int PickPhotoRequestCode = 333;
		public const int ChoosePhotoRequestCode = 344;

		/// <summary>
		/// Each request code below pairs with the extra keys listed after it, which carry that
		/// screen's input or result.
		/// </summary>
		public static int NewSweetRequestCode = 111;
		public static string NewSweetExtraSweetID = "sweet.new_sweet_sweet_id";
		public static string NewSweetExtraUser = "sweet.new_sweet_user";
		public static string NewSweetExtraHasNewSweet = "sweet.new_sweet_has_new_sweet";
		public static string NewSweetExtraType = "sweet.new_sweet_type";
		public static string NewSweetExtraContent = "sweet.new_sweet_content";

		public static int SweetDetailsRequestCode = 555;
		public static string SweetDetailsExtraSweetId = "sweet.sweet_details_sweet_id";

		public static int PickRecipientRequestCode = 666;
		public static string PickRecipientExtraIndexes = "sweet.recipient_indexes";

		public static int EvalRequestCode = 777;
		public static string EvalExtraProgress = "sweet.eval_progress";
		public static string EvalExtraSweetId = "sweet.eval_sweet_id";

		public static int EditProfileRequestCode = 888;
		public static string EditProfileExtraUpdated = "sweet.edit_profile_updated";
		public static string PublicProfileExtraUser = "sweet.public_profile_user";

		public static int NotifPermissionsRequestCode = 999;
		public static string NotifPermissionsExtraUpdated = "sweet.notif_permissions_updated";

		public static string ImageExtraURL = "sweet.image_url";
		public static string GifExtraId = "sweet.gif_id";
		public static string TextExtraText = "sweet.text_text";

		public static string LegalExtraType = "sweet.legal_type";
	}

	public abstract class BaseNewSweetFragment : Fragment, IOnBackFragment
	{
		protected ViewGroup _topBar;
		private TintImageView _titleIcon;
		private TintTextView _titleTextView;
		protected ViewGroup _buttonsLayout;
		protected TintButton _cancelButton;
		protected TintButton _okButton;
		protected ViewGroup _mainLayout;
		private ViewGroup _contentView;

		protected ViewGroup _recipientView;
		private ViewGroup _recipientSelectView;
		private TintCircleImageView _recipientVisibilityImageView;
		private TintTextView _recipientVisibilityTitleView;
		private TintTextView _recipientVisibilityDetailsTextView;
		private TintImageView _recipientDropDownImageView;
		private View _recipientSublineView;
		/// <summary>
		/// Starts as public visibility; the TargetUser and SweetParent setters and the picker
		/// result overwrite it. The setter does not refresh the views; UpdateRecipientView does
		/// that in OnResume.
		/// </summary>
		private IRecipientItem _currentRecipient = VisibilityItem.Public;
		public IRecipientItem CurrentRecipient
		{
			get 
			{
				return _currentRecipient;
			}
			set
			{
				_currentRecipient = value;
			}
		}
		/// <summary>
		/// Records the visibility last committed by SetRecipientViewVisible's animation end. It
		/// starts false, so OnStart hides the recipient bar when Content is null.
		/// </summary>
		private bool _currentRecipientVisibility;
		private UserProfilePublic _targetUser;
		public UserProfilePublic TargetUser
		{
			get
			{
				return _targetUser;
			}
			set
			{
				// A null target keeps the current recipient, but the picker enablement is still
				// recomputed.
				_targetUser = value;
				if (_targetUser != null)
				{
					CurrentRecipient = _targetUser;
				}
				UpdateRecipientViewEnabled();
			}
		}

		private SweetParent _sweetParent;
		public SweetParent SweetParent
		{
			get
			{
				return _sweetParent;
			}
			set
			{
				_sweetParent = value;
				// A reply goes to the parent's timeline recipient unless that is private. For
				// private parents, the current user as applicant answers the receivers, and anyone
				// else answers the applicant.
				if (_sweetParent != null)
				{
					if (_sweetParent.TimelineRecipient.Visibility != SweetVisibility.Private)
					{
						CurrentRecipient = _sweetParent.TimelineRecipient;
					}
					else if (_sweetParent.Applicant.Equals(CurrentUserManager.Instance.CurrentUser))
					{
						CurrentRecipient = _sweetParent.Receivers;
					}
					else
					{
						CurrentRecipient = _sweetParent.Applicant;
					}
				}
				UpdateRecipientViewEnabled();
			}
		}

		public string Content{ get; set; }

		public abstract SweetType Type { get; }

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate(Resource.Layout.new_sweet_base, container, false);
			_mainLayout = view.FindViewById<ViewGroup>(Resource.Id.main_layout);
			_topBar = view.FindViewById<ViewGroup>(Resource.Id.topbar);
			_titleIcon = view.FindViewById<TintImageView>(Resource.Id.setting_title_icon);
			_titleTextView = view.FindViewById<TintTextView>(Resource.Id.setting_title_text);

			_contentView = view.FindViewById<ViewGroup>(Resource.Id.new_sweet_content_layout);

			_recipientView = view.FindViewById<ViewGroup>(Resource.Id.new_sweet_recipient_layout);

			_recipientSelectView = view.FindViewById<ViewGroup>(Resource.Id.recipient_select_view);
			// The picker opens only while neither a parent nor a target user is set, the same rule
			// UpdateRecipientViewEnabled uses to disable the row.
			_recipientSelectView.Click += (sender, e) => {
				if(SweetParent == null && TargetUser == null) {
					var intent = RecipientPickerActivity.CreateIntent(Activity, CurrentRecipient);
					StartActivityForResult(intent, Constants.PickRecipientRequestCode);
				}
			};
			_recipientVisibilityImageView = view.FindViewById<TintCircleImageView>(Resource.Id.recipient_visibility_image);
			_recipientVisibilityTitleView = view.FindViewById<TintTextView>(Resource.Id.recipient_visibility_title);
			_recipientVisibilityDetailsTextView = view.FindViewById<TintTextView>(Resource.Id.recipient_visibility_details);
			_recipientDropDownImageView = view.FindViewById<TintImageView>(Resource.Id.recipient_dropdown);
			_recipientSublineView = view.FindViewById<View>(Resource.Id.subline_view);
	

			_buttonsLayout = view.FindViewById<ViewGroup>(Resource.Id.buttons_layout);
			_cancelButton = view.FindViewById<TintButton>(Resource.Id.cancel_button);
			_cancelButton.Click += (sender, e) => 
			{
				CancelButtonClicked(sender as TintButton);
			};
			_okButton = view.FindViewById<TintButton>(Resource.Id.ok_button);
			_okButton.Click += (sender, e) => 
			{
				OkButtonClicked(sender as TintButton);
			};

			return view;
		}

		protected abstract void CancelButtonClicked(TintButton sender);
		protected abstract void OkButtonClicked(TintButton sender);

		/// <summary>
		/// The picker returns an int array of indexes, and CurrentUserManager turns it into a
		/// recipient item. Other request codes and non-OK results are ignored. The view refresh
		/// happens later in OnResume.
		/// </summary>
		public override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
		{
			if (requestCode == Constants.PickRecipientRequestCode &&
				resultCode == Result.Ok)
			{
				var indexes = data.Extras.GetIntArray(Constants.PickRecipientExtraIndexes);
				var recipient = CurrentUserManager.Instance.ComputeRecipientItemWithIndexes(indexes);
				CurrentRecipient = recipient;
			}
		}

		public override void OnStart()
		{
			base.OnStart();
			// Title icon and text come from the subclass's Type, so Type must be usable by the
			// time the fragment starts.
			_titleIcon.SetImageResource(Type.GetIconResId());
			_titleTextView.SetText(Type.GetTitleResId());
			// When Content is null, the stored visibility is reapplied without animation so the
			// bar keeps its state across restarts.
			if (Content == null)
			{
				SetRecipientViewVisible(_currentRecipientVisibility, false);
			}
		}

		public override void OnResume()
		{
			base.OnResume();
			// OnResume also runs after returning from the picker activity, so a newly picked
			// recipient is displayed here.
			UpdateRecipientView();
			UpdateRecipientViewEnabled();
		}

        private void UpdateRecipientViewEnabled()
        {
            // The setters can run before OnCreateView, so the view fields are null-checked here.
            // The drop-down arrow is removed (Gone) when the recipient is locked.
            var enabled = SweetParent == null && TargetUser == null;
            if (_recipientSelectView != null)
            {
                _recipientSelectView.Enabled = enabled;
                _recipientDropDownImageView.Visibility = enabled ? ViewStates.Visible : ViewStates.Gone;
            }
            if (_recipientSublineView != null)
            {
                _recipientSublineView.Enabled = enabled;
			}
		}

		/// <summary>
		/// Inflates with attachToRoot true, so the layout is added into the shared content area and
		/// that container is returned. This only works after OnCreateView has set _contentView.
		/// </summary>
		protected View LoadContentView(int layoutResId)
		{
			return Activity.LayoutInflater.Inflate(layoutResId, _contentView, true);
		}

		private void UpdateRecipientView()
		{
			if (_recipientVisibilityTitleView != null)
			{
				// A null recipient shows empty title and details and skips the image load.
				_recipientVisibilityTitleView.Text = (_currentRecipient == null ? "" : _currentRecipient.RecipientTitle);
			}
			if (_recipientVisibilityImageView != null && _currentRecipient != null)
			{
				// The image load is not awaited, so the text fields update without waiting for a
				// remote image.
				_recipientVisibilityImageView.SetRecipientImageUrlAsync(Activity, Resource.Drawable.placeholder_default, Resource.Color.colorPrimary, _currentRecipient).Forget();
			}
			if (_recipientVisibilityDetailsTextView != null)
			{
				_recipientVisibilityDetailsTextView.Text = (_currentRecipient == null ? "" : _currentRecipient.RecipientDetails);
			}
		}

		protected async Task PostSweet()
		{
			// ProcessWSCall shows a progress HUD and any error, and returns whether the call
			// succeeded. A set SweetParent makes the sweet an answer; otherwise it is posted as
			// new.
			bool success = await ApiHelper.ProcessWSCall(Activity,
                            ApiHelper.HudShowOption.Show | ApiHelper.HudShowOption.ShowError, "",
                            async client =>
                            {
                                var sweet = CreateSweet();
                                if (SweetParent != null)
                                {
                                    await SweetHelper.PostAnswerAsync(SweetParent, sweet, CurrentRecipient);
                                }
                                else
                                {
                                    await SweetHelper.PostAsync(sweet, CurrentRecipient);
                                }
                            });

			if (success)
			{
                // The calling activity gets OK with HasNewSweet set to true. On failure the
                // activity stays open so the user can retry.
                var intent = new Intent();
                intent.PutExtra(Constants.NewSweetExtraHasNewSweet, true);
                Activity.SetResult(Result.Ok, intent);
                Activity.Finish();
            }
		}

		protected abstract Sweet CreateSweet();

		protected void SetRecipientViewVisible(bool visible, bool animated, Action completed = null)
		{
			// If the bar is already in the requested state, completed runs at once, no animation
			// starts, and _currentRecipientVisibility is left unchanged.
			bool currentVisiblity = _recipientView.Visibility == ViewStates.Visible;
			if (currentVisiblity == visible)
			{
				completed?.Invoke();
				return;
			}

			float fromY = 0;
			float toY = 0;
			int duration = 0;

			// Showing makes the bar visible and slides it from one bar-height below to 0. Hiding
			// slides it from 0 down by that height, so a 48 px bar moves between 48 and 0. Without
			// animation the duration stays 0.
			if (visible)
			{
				_recipientView.Visibility = ViewStates.Visible;
				fromY = Activity.Resources.GetDimensionPixelSize(Resource.Dimension.new_sweet_recipient_height);
			}
			else
			{
				toY = Activity.Resources.GetDimensionPixelSize(Resource.Dimension.new_sweet_recipient_height);
			}

			if (animated)
			{
				duration = Activity.Resources.GetInteger(Android.Resource.Integer.ConfigShortAnimTime);
			}

			var anim = new TranslateAnimation(0, 0, fromY, toY);
			anim.Duration = duration;
			// FillAfter keeps the final offset applied after the animation ends.
			anim.FillAfter = true;
			anim.AnimationEnd += (sender, e) => {
				if (!visible)
				{
					// Invisible rather than Gone, so the hidden bar keeps its layout space.
					_recipientView.Visibility = ViewStates.Invisible;
				}
				_currentRecipientVisibility = visible;
				completed?.Invoke();
			};
			_recipientView.StartAnimation(anim);
		}

		/// <summary>
		/// Back is consumed, and the activity finished, only when Content was supplied. Otherwise
		/// false lets the host handle back.
		/// </summary>
		public virtual bool OnBackPressed()
		{
			if (Content != null)
			{
				Activity.Finish();
				return true;
			}
			return false;
		}
	}
}
