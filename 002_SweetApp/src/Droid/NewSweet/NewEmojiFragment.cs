/*
 * Screen for posting an emoji: a grid of the current user's emojis. Tapping one selects it,
 * shrinks the grid with an animation to make room for the recipient view, and reveals the publish
 * button. The tap handler sets the adapter's SelectedPos last, after the layout work. CreateSweet
 * later reads that selection back through SelectedItem when posting. CustomGridAnimation resizes
 * the grid frame by frame while keeping the chosen cell scrolled into view.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using TordaRix.Droid.UI;
using SweetApp.Api;
using SweetApp.Helpers;
using SweetApp.Model.Sweets;
using System;
using System.Threading.Tasks;

namespace SweetApp.Droid.NewSweet
{
    public class NewEmojiFragment : BaseNewSweetFragment
    {
        public override SweetType Type => SweetType.Emoji;

        #region Fields


        GridView _gridView;
        NewEmojiAdapter _adapter;

        #endregion


        #region Lifecycle

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {

            var view = base.OnCreateView(inflater, container, savedInstanceState);
            var contentView = LoadContentView(Resource.Layout.ContentEmojiFragment);

            _gridView = contentView.FindViewById<GridView>(Resource.Id.EmojiGridView);
            _okButton.SetText(Resource.String.publish);
            // The adapter keeps whatever list Emojis returns at this moment. OnResume only redraws
            // from that list.
            _adapter = new NewEmojiAdapter(Activity, CurrentUserManager.Instance.Emojis);
            _gridView.Adapter = _adapter;
            _gridView.ItemClick += (sender, e) =>
            {
                // The else branch, taken for a negative position, hides the recipient view, grows
                // the grid back, hides publish, and stores the negative position, which clears the
                // selection.
                if (e.Position >= 0)
                {
                    SetRecipientViewVisible(true, true);
                    // The target height is the gap between the top bar's bottom and the buttons
                    // bar's top, less the recipient view. For example, buttons at 1600, a top bar
                    // ending at 200 and a recipient view 300 tall give 1100.
                    var anim = new CustomGridAnimation(_gridView, _gridView.Height, _buttonsLayout.Top - _topBar.Bottom - _recipientView.Height, e.Position)
                    {
                        Duration = Activity.Resources.GetInteger(Android.Resource.Integer.ConfigMediumAnimTime)
                    };
                    _gridView.StartAnimation(anim);
                    _okButton.Visibility = ViewStates.Visible;

                }
                else
                {
                    SetRecipientViewVisible(false, true);
                    var anim = new CustomGridAnimation(_gridView, _gridView.Height, _buttonsLayout.Top - _topBar.Bottom, e.Position)
                    {
                        Duration = Activity.Resources.GetInteger(Android.Resource.Integer.ConfigMediumAnimTime)
                    };
                    _gridView.StartAnimation(anim);
                    _okButton.Visibility = ViewStates.Gone;
                }
                _adapter.SelectedPos = e.Position;
            };
            return view;
        }

        public class CustomGridAnimation : Android.Views.Animations.Animation
        {
            GridView _view;
            float _initialHeight;
            float _targetHeight;
            int _selectedPosition;

            public CustomGridAnimation(GridView view, float initialHeight, float targetHeight, int selectedPosition)
            {
                this._view = view;
                this._initialHeight = initialHeight;
                this._targetHeight = targetHeight;
                _selectedPosition = selectedPosition;
            }

            protected override void ApplyTransformation(float interpolatedTime, Android.Views.Animations.Transformation t)
            {
                // Linear blend on the interpolated time: going from 1400 to 1100, time 0.5 gives
                // 1250. Scrolling to the selected cell on every frame keeps it on screen while the
                // grid shrinks.
                _view.LayoutParameters.Height = (int)(_initialHeight + (_targetHeight - _initialHeight) * interpolatedTime);
                _view.SmoothScrollToPosition(_selectedPosition);
                _view.RequestLayout();
            }

            public override bool WillChangeBounds()
            {
                // True tells the framework that this animation changes the view's size, since it
                // rewrites the layout height.
                return true;
            }
        }

        public override void OnResume()
        {
            base.OnResume();
            _adapter.NotifyDataSetChanged();
        }

        #endregion

        #region Specific Implementations

        protected override void CancelButtonClicked(TintButton sender)
        {
            Activity.OnBackPressed();
        }

        protected override void OkButtonClicked(TintButton sender)
        {
            PostSweet().Forget();
        }

        protected override Sweet CreateSweet()
        {
            // SelectedItem is null when no emoji is selected, and that null is passed to NewEmoji
            // as is.
            return SweetHelper.NewEmoji(_adapter.SelectedItem);
        }

        #endregion
    }
}
