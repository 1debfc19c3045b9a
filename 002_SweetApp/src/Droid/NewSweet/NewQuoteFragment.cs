/*
 * Lets the user search quotes and send one as a quote sweet. Focusing the search field slides the
 * search bar up and fades out the subtitle. Leaving the field with text runs SearchQuotesAsync,
 * which loads a page of quotes into the adapter; leaving it empty slides the bar back and clears
 * the results. Tapping a result shows Ok. The first Ok press shows the recipient view and a
 * preview of the adapter's selected quote, which SetQuote also stores for CreateSweet, and the
 * second press posts it.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Animation;
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using TordaRix.Django;
using TordaRix.Droid;
using TordaRix.Droid.UI;
using SweetApp.Api;
using SweetApp.Helpers;
using SweetApp.Model.Contents;
using SweetApp.Model.Sweets;
using Activity = Android.App.Activity;

namespace SweetApp.Droid.NewSweet
{
    public class NewQuoteFragment : BaseNewSweetFragment
    {
        #region Fields

        private RecyclerView _recyclerView;
        private RecyclerView.LayoutManager _layoutManager;
        private NewQuoteAdapter _adapter;

        private ViewGroup _searchBarView;
        private TintEditText _editText;
        private TintTextView _subtitleView;
        private ViewGroup _noContentView;

        private ViewGroup _contentView;
        private TintTextView _contentTextView;
        private TintTextView _contentAuthorTextView;

        /// <summary>
        /// Records the position MoveSearchBar last moved to; it is set when the animation starts,
        /// not when it ends.
        /// </summary>
        private bool _searchBarIsUp;
        private float _searchBarYDelta;

        /// <summary>
        /// Set by SetQuote when the preview opens; CreateSweet builds the sweet from it.
        /// </summary>
        private ContentQuote _currentQuote;

        #endregion

        #region Properties

        /// <summary>
        /// Distance the bar travels up: its Y minus 10dp, worked out on first use and cached once
        /// positive, while a zero or negative result is worked out again on each read. Example: Y
        /// of 300 px at density 2 gives 300 - 20 = 280, which leaves the bar 20 px below the top of
        /// its parent.
        /// </summary>
        private float SearchBarYDelta
        {
            get
            {
                if (_searchBarYDelta <= 0)
                {
                    var padding = (int) TypedValue.ApplyDimension(ComplexUnitType.Dip, 10, Activity.Resources.DisplayMetrics); 
                    _searchBarYDelta = _searchBarView.GetY() - padding;
                }

                return _searchBarYDelta;
            }
        }

        #endregion

        #region Sweet

        public override SweetType Type => SweetType.Quote;

        protected override Sweet CreateSweet()
        {
            return SweetHelper.NewQuote(_currentQuote);
        }

        #endregion

        #region Lifecycle

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);

            View contentView = LoadContentView(Resource.Layout.fragment_new_quote);

            _recyclerView = contentView.FindViewById<RecyclerView>(Resource.Id.new_quote_recyclerview);

            _layoutManager = new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false);
            _recyclerView.SetLayoutManager(_layoutManager);

            _adapter = new NewQuoteAdapter(Activity);
            _adapter.ItemClick += delegate (object sender, AdapterItemClickEventArgs<ContentQuote> e)
            {
                // Only the position is passed on, and SelectItem uses it just to show or hide Ok.
                SelectItem(e.Position);
            };
            _recyclerView.SetAdapter(_adapter);

            _searchBarView = contentView.FindViewById<ViewGroup>(Resource.Id.new_quote_searchbar_layout);
            _editText = contentView.FindViewById<TintEditText>(Resource.Id.new_quote_edittext);
            // Leaving the field is what runs a search; with empty text the bar returns and the
            // results are cleared instead.
            _editText.FocusChange += delegate (object sender, View.FocusChangeEventArgs e)
            {
                if (e.HasFocus)
                {
                    MoveSearchBar(true);
                }
                else
                {
                    if (_editText.Text.IsNullOrEmpty())
                    {
                        MoveSearchBar(false);
                    }
                    else
                    {
                        SearchQuotesAsync(_editText.Text).Forget();
                    }
                }
            };
            _editText.KeyPress += delegate (object sender, View.KeyEventArgs e)
            {
                // Enter only clears focus and hides the keyboard, and the focus handler above then
                // starts the search. Other keys are marked unhandled so the field still receives
                // them.
                if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
                {
                    _editText.ClearFocus();
                    Activity.HideKeyboard();
                }
                else
                    e.Handled = false;
            };

            _subtitleView = contentView.FindViewById<TintTextView>(Resource.Id.new_quote_layout_textview);
            _noContentView = contentView.FindViewById<ViewGroup>(Resource.Id.new_quote_no_result_layout);

            _contentView = contentView.FindViewById<ViewGroup>(Resource.Id.new_quote_content_layout);
            _contentTextView = contentView.FindViewById<TintTextView>(Resource.Id.new_quote_content_textview);
            _contentAuthorTextView = contentView.FindViewById<TintTextView>(Resource.Id.new_quote_content_author_textview);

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

            // Steps back from the recipient view: it hides that view and the quote preview and
            // restores the labels. Returning false lets the activity handle back.
            if (_recipientView.Visibility == ViewStates.Visible)
            {
                SetRecipientViewVisible(false, true);
                SetContentViewVisibility(false, true);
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
            // The first press shows the recipient view and the quote preview; the second press
            // posts the sweet without awaiting it.
            if (_recipientView.Visibility == ViewStates.Visible)
            {
                PostSweet().Forget();
            }
            else
            {
                SetRecipientViewVisible(true, true);
                SetContentViewVisibility(true, true);
                _cancelButton.SetText(Resource.String.new_sweet_back);
                _okButton.SetText(Resource.String.new_sweet_next);
            }
        }

        #endregion

        #region Utils

        /// <summary>
        /// Does nothing if the bar is already in the requested position. Going up slides the bar by
        /// SearchBarYDelta and fades the subtitle out. Going down also hides and clears the
        /// results, which hides Ok, and fades the subtitle back in.
        /// </summary>
        private void MoveSearchBar(bool toTop, bool animated = true)
        {
            if (toTop == _searchBarIsUp)
            {
                return;
            }

            AlphaAnimation alphaAnimation = null;
            ObjectAnimator objectAnimator = null;

            if (toTop)
            {
                alphaAnimation = new AlphaAnimation(1, 0);
                objectAnimator = ObjectAnimator.OfFloat(_searchBarView, "TranslationY", 0f, -SearchBarYDelta);
            }
            else
            {
                _recyclerView.Visibility = ViewStates.Gone;
                ClearData();

                _subtitleView.Visibility = ViewStates.Visible;
                alphaAnimation = new AlphaAnimation(0, 1);
                objectAnimator = ObjectAnimator.OfFloat(_searchBarView, "TranslationY", -SearchBarYDelta, 0f);
            }

            // With animated false the duration stays 0, so both animations jump straight to their
            // end state.
            var animationDuration = 0;
            if (animated)
            {
                animationDuration = Activity.Resources.GetInteger(Android.Resource.Integer.ConfigShortAnimTime);
            }

            alphaAnimation.Duration = animationDuration;
            // FillAfter keeps the final alpha; once the upward fade ends, the subtitle is also set
            // to Invisible.
            alphaAnimation.FillAfter = true;
            alphaAnimation.AnimationEnd += delegate
            {
                if (toTop)
                {
                    _subtitleView.Visibility = ViewStates.Invisible;
                }
            };

            objectAnimator.SetDuration(animationDuration);
            objectAnimator.Start();
            _subtitleView.StartAnimation(alphaAnimation);

            _searchBarIsUp = toTop;
        }

        #endregion

        #region Content

        private async Task SearchQuotesAsync(string parameter, int pageIndex = 1)
        {
            // Page 1 replaces the results and any other page appends to them; in this file only
            // the default page 1 is requested.
            if (pageIndex == 1)
            {
                ClearData();
            }

            DjangoResultSet<ContentQuote> result = null;
            // The request runs inside ApiHelper.ProcessWSCall with its HUD shown and dismissed,
            // and result is filled in by the callback.
            await ApiHelper.ProcessWSCall(Activity, ApiHelper.HudShowOption.ShowDismiss, string.Empty, async client =>
            {
                result = await client.GetPagedQuotesAsync(parameter, pageIndex);
            });

            // An empty page shows the no-result view and hides the list.
            if (result.Items.IsNotEmpty())
            {
                _noContentView.Visibility = ViewStates.Gone;
                _recyclerView.Visibility = ViewStates.Visible;
                _adapter.AddRange(result.Items);
            }
            else
            {
                _noContentView.Visibility = ViewStates.Visible;
                _recyclerView.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Clears the results and hides Ok through SelectItem(-1).
        /// </summary>
        private void ClearData()
        {
            _adapter.Clear();
            SelectItem(-1);
        }

        private void SelectItem(int index)
        {
            // -1 means no selection and hides Ok; any other index shows Ok with the ok label. The
            // index selects no quote, because the preview reads _adapter.SelectedItem.
            if (index == -1)
            {
                _okButton.Visibility = ViewStates.Gone;
                return;
            }

            _okButton.Visibility = ViewStates.Visible;
            _okButton.SetText(Resource.String.new_sweet_ok);
        }

        /// <summary>
        /// Showing makes the view visible at once and fills it from _adapter.SelectedItem. Hiding
        /// fades first and sets Invisible when the fade ends, so the view keeps its layout space.
        /// </summary>
        private void SetContentViewVisibility(bool visible, bool animated)
        {
            AlphaAnimation alphaAnimation;
            if (visible)
            {
                _contentView.Visibility = ViewStates.Visible;
                alphaAnimation = new AlphaAnimation(0, 1);
                SetQuote(_adapter.SelectedItem);
            }
            else
            {
                alphaAnimation = new AlphaAnimation(1, 0);
            }

            var animationDuration = 0;
            if (animated)
            {
                animationDuration = Activity.Resources.GetInteger(Android.Resource.Integer.ConfigShortAnimTime);
            }

            alphaAnimation.Duration = animationDuration;
            alphaAnimation.FillAfter = true;
            alphaAnimation.AnimationEnd += delegate
            {
                if (!visible)
                    _contentView.Visibility = ViewStates.Invisible;
            };
            _contentView.StartAnimation(alphaAnimation);
        }

        /// <summary>
        /// Stores the quote for CreateSweet and shows its text and author; quote is dereferenced,
        /// so it must not be null.
        /// </summary>
        public void SetQuote(ContentQuote quote)
        {
            _currentQuote = quote;

            _contentTextView.Text = quote.Content;
            _contentAuthorTextView.Text = quote.Author;
        }
        #endregion
    }
}
