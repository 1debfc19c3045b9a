using System;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Views;
using TordaRix.Droid;
using TordaRix.Droid.UI;
using SweetApp.Helpers;
using SweetApp.Model.Contents;
using SweetApp.Model.Sweets;

namespace SweetApp.Droid.NewSweet
{
    public class NewLinkFragment : BaseNewSweetFragment
    {
        #region Fields

        private TintEditText _editText;
        private TintTextView _subtitleView;
        private ViewGroup _noContentView;

        private ViewGroup _contentView;
        private TintImageView _contentImageView;
        private TintTextView _contentTextView;

        private ContentLink _currentLink;

        #endregion

        #region Sweet

        public override SweetType Type => SweetType.Link;

        protected override Sweet CreateSweet()
        {
            return SweetHelper.NewLink(_currentLink);
        }

        #endregion

        #region Lifecycle

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);

            View contentView = LoadContentView(Resource.Layout.newsweet_link_view);

            _editText = contentView.FindViewById<TintEditText>(Resource.Id.newsweet_link_search_edittext);
            _editText.KeyPress += delegate (object sender, View.KeyEventArgs e)
            {
                if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
                {
                    Activity.HideKeyboard();
                    ScrapUrlAsync(_editText.Text).Forget();
                }
                else
                    e.Handled = false;
            };

            _subtitleView = contentView.FindViewById<TintTextView>(Resource.Id.newsweet_link_search_subtitle_textview);
            _noContentView = contentView.FindViewById<ViewGroup>(Resource.Id.newsweet_link_nocontent_view);

            _contentView = contentView.FindViewById<ViewGroup>(Resource.Id.newsweet_link_contentview);
            _contentImageView = contentView.FindViewById<TintImageView>(Resource.Id.newsweet_link_content_imageview);
            _contentTextView = contentView.FindViewById<TintTextView>(Resource.Id.newsweet_link_content_textview);

            // Shared link: read it at once, then go to the recipient step.
            if (Content != null)
            {
                _editText.Text = Content;
                ScrapUrlAsync(Content).Forget();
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
            if (_currentLink == null)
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

        #region Content

        /// <summary>
        /// Asks the server for the page's title and image; the link can be posted once it is read.
        /// </summary>
        private async Task ScrapUrlAsync(string url)
        {
            if (url.IsNullOrWhiteSpace())
            {
                return;
            }

            ContentLink link = null;
            await ApiHelper.ProcessWSCall(Activity, ApiHelper.HudShowOption.ShowDismiss, string.Empty, async client =>
            {
                link = await client.PostScrapUrlAsync(url.Trim());
            });
            _currentLink = link;

            _subtitleView.Visibility = ViewStates.Gone;
            _noContentView.Visibility = link == null ? ViewStates.Visible : ViewStates.Gone;
            _contentView.Visibility = link == null ? ViewStates.Gone : ViewStates.Visible;
            _okButton.Visibility = _contentView.Visibility;
            if (link == null)
            {
                return;
            }

            _contentTextView.Text = link.Title.IsNullOrWhiteSpace() ? link.URL : link.Title;
            _contentImageView.SetImageUrlAsync(link.ImageURL).Forget();
            if (_recipientView.Visibility != ViewStates.Visible)
            {
                _okButton.SetText(Resource.String.new_sweet_ok);
                if (Content != null)
                {
                    OkButtonClicked(_okButton);
                }
            }
        }

        #endregion
    }
}
