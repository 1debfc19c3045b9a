/*
 * Start screen for a new sweet: a vertical list of six sweet types, a cancel button, and a header
 * saying where the sweet will go. The fragment acts on no choice itself; it passes picks and
 * cancels to the hosting activity. That activity must implement IListener and is cast to it in
 * OnAttach. Each OnResume asks the listener for a parent sweet and a target user, then switches
 * the header between a comment title, the target's avatar and name, and a publish-to-self title.
 * Every handler and Refresh use the listener, so attachment has to happen before the view is used.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Support.V7.Widget;
using SweetApp.Model.Sweets;
using System;
using System.Threading.Tasks;
using SweetApp.Model.Users;
using TordaRix.Droid.UI;
using TordaRix.Droid;

namespace SweetApp.Droid.NewSweet
{
    public class NewSweetFragment : Fragment
    {

        #region Fields

        TintImageView _titleIcon;
        TintTextView _titleTextView;

        // Complex Title
        ViewGroup _complexTitleView;
        TintTextView _complextBoostTextView;
        TintCircleImageView _complexAvatarImageView;
        TintTextView _complextNameTextView;

        RecyclerView _recyclerView;
        Android.Support.V7.Widget.RecyclerView.LayoutManager _layoutManager;
        NewSweetAdapter _adapter;

        IListener _listener;

        #endregion

        #region Lifecycle

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

        }

        public override View OnCreateView(LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.PostPickFragment, container, false);

            _titleIcon = view.FindViewById<TintImageView>(Resource.Id.TitleIcon);
            _titleTextView = view.FindViewById<TintTextView>(Resource.Id.TitleText);

            _complexTitleView = view.FindViewById<ViewGroup>(Resource.Id.ComplexTitleView);
            _complextBoostTextView = view.FindViewById<TintTextView>(Resource.Id.ComplextBoostText);
            _complexAvatarImageView = view.FindViewById<TintCircleImageView>(Resource.Id.ComplexAvatardImageView);
            _complextNameTextView = view.FindViewById<TintTextView>(Resource.Id.ComplextNameText);

            _recyclerView = view.FindViewById<RecyclerView>(Resource.Id.RecyclerView);
            _layoutManager = new Android.Support.V7.Widget.LinearLayoutManager(Activity);

            _recyclerView.SetLayoutManager(_layoutManager);

            // The array order is the row order the user sees, with one row per type.
            _adapter = new NewSweetAdapter(Activity)
            {
                Items = new SweetType[]
                {
                    SweetType.Text,
                    SweetType.Photo,
                    SweetType.Gif,
                    SweetType.Quote,
                    SweetType.Emoji,
                    SweetType.Link
                }
            };

            _adapter.ItemClick += (object sender, AdapterItemClickEventArgs<SweetType> e) =>
            {
                // The listener decides what opens for the chosen type. GoTo's content argument is
                // left at its default null here.
                _listener.GoTo(e.Item);
            };
            _recyclerView.SetAdapter(_adapter);

            var cancelButton = view.FindViewById<TintButton>(Resource.Id.CancelButton);
            cancelButton.Click += (object sender, EventArgs e) =>
            {
                _listener.NewSweetCancel();
            };

            return view;
        }


        public override void OnResume()
        {
            base.OnResume();
            // Runs on every resume, so the header picks up any change in what the listener
            // returns.
            Refresh();
        }

        #endregion

        #region Private Methods

        void Refresh()
        {
            var target = _listener.GetTargetUser();
            // A parent sweet takes precedence: when both a parent and a target exist, the comment
            // header is shown and the target is not used.
            if (_listener.GetSweetParent() != null)
            {
                _complexTitleView.Visibility = ViewStates.Gone;

                _titleTextView.Visibility = ViewStates.Visible;
                _titleTextView.SetText(Resource.String.comment);
                _titleIcon.SetImageResource(Resource.Drawable.iconCommentReply);
            }
            else if (target != null)
            {

                _complexTitleView.Visibility = ViewStates.Visible;
                _titleTextView.Visibility = ViewStates.Gone;

                // The NAS flag picks the boost wording with the channel icon. Otherwise, the
                // publish wording with the user icon is used.
                if (target.NAS)
                {
                    _complextBoostTextView.SetText(Resource.String.post_boost_target);
                    _titleIcon.SetImageResource(Resource.Drawable.iconNewChannel);
                }
                else
                {
                    _complextBoostTextView.SetText(Resource.String.post_publish_target);
                    _titleIcon.SetImageResource(Resource.Drawable.iconNewUser);
                }
                // The avatar loads in the background, with the default avatar drawable and primary
                // colour passed along. The name is set straight away.
                BitmapHelper.SetImageUrlAsync(_complexAvatarImageView, Activity, Resource.Drawable.icDefaultAvatar, Resource.Color.colorPrimary, target.AvatarUrl).Forget();
                _complextNameTextView.Text = target.FullName;
            }
            else
            {
                _complexTitleView.Visibility = ViewStates.Gone;

                _titleTextView.Visibility = ViewStates.Visible;
                _titleTextView.SetText(Resource.String.post_publish_me);
                _titleIcon.SetImageResource(Resource.Drawable.iconNewUser);
            }

        }

        #region Attach

        [Obsolete]
        public override void OnAttach(Activity activity)
        {
            base.OnAttach(activity);
            AttachListener(activity);
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            AttachListener(context);
        }

        void AttachListener(Context context)
        {
            try
            {
                // A host that doesn't implement IListener fails here at attach time, rather than
                // at the first tap or resume.
                _listener = (IListener)context;
            }
            catch (Java.Lang.ClassCastException)
            {
                throw new Java.Lang.ClassCastException(context.ToString() + " must implement NewSweetFragment.Listener");
            }
        }

        #endregion

        #endregion

        #region IListener

        public interface IListener
        {


            void GoTo(SweetType item, string content = null);
            void NewSweetCancel();

            /// <summary>
            /// A non-null parent switches the header to the comment title. A non-null target user
            /// switches it to that user's avatar and name.
            /// </summary>
            SweetParent GetSweetParent();

            UserProfilePublic GetTargetUser();
        }

        #endregion

    }
}
