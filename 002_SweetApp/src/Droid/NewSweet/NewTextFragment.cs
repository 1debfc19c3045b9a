using System;
using System.Threading.Tasks;
using Android.OS;
using Android.Views;
using TordaRix.Droid.UI;
using SweetApp.Helpers;
using SweetApp.Model.Sweets;

namespace SweetApp.Droid.NewSweet
{
    public class NewTextFragment : BaseNewSweetFragment
    {
        #region Fields

        private TintEditText _editText;

        #endregion

        #region Sweet

        public override SweetType Type => SweetType.Text;

        protected override Sweet CreateSweet()
        {
            return SweetHelper.NewText(_editText.Text);
        }

        #endregion

        #region Lifecycle

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);

            View contentView = LoadContentView(Resource.Layout.newsweet_text_view);
            _editText = contentView.FindViewById<TintEditText>(Resource.Id.newsweet_text_edittext);

            _okButton.SetText(Resource.String.new_sweet_ok);
            _okButton.Visibility = ViewStates.Visible;

            // Shared text: straight to the recipient step.
            if (Content != null)
            {
                _editText.Text = Content;
                OkButtonClicked(_okButton);
            }

            return view;
        }

        #endregion

        #region Actions

        public override bool OnBackPressed()
        {
            if (base.OnBackPressed())
            {
                return true;
            }

            if (_recipientView.Visibility == ViewStates.Visible)
            {
                SetRecipientViewVisible(false, true);
                _cancelButton.SetText(Resource.String.new_sweet_cancel);
                _okButton.SetText(Resource.String.new_sweet_ok);
                return true;
            }

            return false;
        }

        protected override void CancelButtonClicked(TintButton sender)
        {
            Activity.OnBackPressed();
        }

        protected override void OkButtonClicked(TintButton sender)
        {
            if (_editText.Text.IsNullOrWhiteSpace())
            {
                return;
            }

            if (_recipientView.Visibility == ViewStates.Visible)
            {
                PostSweet().Forget();
            }
            else
            {
                SetRecipientViewVisible(true, true);
                _cancelButton.SetText(Resource.String.new_sweet_back);
                _okButton.SetText(Resource.String.new_sweet_next);
            }
        }

        #endregion
    }
}
