/*
 * Runs the GIF step of composing a sweet: the user searches Giphy, picks a result, previews it
 * large and then posts it. Focus changes on the search field drive the flow. Gaining focus slides
 * the search bar up, and losing it either searches with the typed text or, if the field is empty,
 * slides the bar back and clears the results. OK and Cancel switch between the picking step and
 * the recipient step; the recipient view's visibility tells which step is showing. _currentGif is
 * set by the preview loader and is the GIF that CreateSweet posts.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Felipecsl.GifImageViewLibrary;
using GiphyDotNet.Model.GiphyImage;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using SweetApp.Droid.Components;
using SweetApp.Helpers;
using SweetApp.Model.Sweets;
using TordaRix.Droid;
using TordaRix.Droid.UI;
using Android.Graphics.Drawables;
using Android.Util;

namespace SweetApp.Droid.NewSweet
{
    public class NewGifFragment : BaseNewSweetFragment
    {
        /// <summary>
        /// Log tag used when the progress dialog cannot be dismissed.
        /// </summary>
        private static readonly string TAG = "X:" + typeof(NewGifFragment).Name;

        private RecyclerView _recyclerView;
        private StaggeredGridLayoutManager _layoutManager;
        private NewGifAdapter _adapter;
        private ViewGroup _searchBarView;
        private TintEditText _editText;
        private TintTextView _subtitleView;
        private ViewGroup _noContentView;
        private GifImageView _imageView;

        /// <summary>
        /// True while the search bar sits at the top; MoveSearchBar uses it to ignore repeated
        /// moves in the same direction.
        /// </summary>
        private bool _searchBarIsUp;
        private float _searchBarYDelta;
        private float SearchBarYDelta
        {
            get
            {
                // Computed on first use and cached. The first use is the move up, so the value
                // comes from the bar's resting position. Example: the bar at Y=400px on a
                // 2x-density screen gives a 20px margin and a delta of 380, leaving the bar 20px
                // from the top. A result of zero or less is not cached and is recomputed on the
                // next read.
                if (_searchBarYDelta <= 0)
                {
                    var marginTop = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 10, Activity.Resources.DisplayMetrics);
                    _searchBarYDelta = _searchBarView.GetY() - marginTop;
                }
                return _searchBarYDelta;
            }
        }

        public override SweetType Type => SweetType.Gif;

        private Data _currentGif;

        /// <summary>
        /// Uses whatever GIF the preview last loaded, so it depends on the recipient step having
        /// been shown first.
        /// </summary>
        protected override Sweet CreateSweet()
        {
            return SweetHelper.NewGif(_currentGif);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var parentView = base.OnCreateView(inflater, container, savedInstanceState);
            var contentView = LoadContentView(Resource.Layout.fragment_newgif);

            _recyclerView = contentView.FindViewById<RecyclerView>(Resource.Id.newgif_fragment_recyclerview);

            // Two rows scrolling horizontally, which is why the adapter gets half the list height
            // per cell.
            _layoutManager = new StaggeredGridLayoutManager(2, StaggeredGridLayoutManager.Horizontal);
            _recyclerView.SetLayoutManager(_layoutManager);
            _adapter = new NewGifAdapter(Activity);
            // The adapter has already recorded the selection before this runs, so this only
            // reveals the OK button.
            _adapter.ItemClick += (sender, e) => { SelectItem(e.Position); };
            _recyclerView.SetAdapter(_adapter);

            _searchBarView = contentView.FindViewById<ViewGroup>(Resource.Id.newgif_fragment_searchbarview);
            _editText = contentView.FindViewById<TintEditText>(Resource.Id.newgif_fragment_edittext);
            _editText.FocusChange += (sender, e) =>
            {
                if (e.HasFocus)
                {
                    // Focus reaches here again when the user taps back into the field; the bar is
                    // already up and the move is skipped.
                    MoveSearchBar(true);
                }
                else if (string.IsNullOrEmpty(_editText.Text))
                {
                    MoveSearchBar(false);
                }
                else
                {
                    // Losing focus with text starts a fresh search (offset 0), which clears
                    // earlier results first.
                    SearchGifAsync(_editText.Text).Forget();
                }
            };

            _editText.KeyPress += (sender, e) =>
            {
                if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
                {
                    // Enter only clears focus, and the FocusChange handler above then runs the
                    // search.
                    _editText.ClearFocus();
                    Activity.HideKeyboard();
                }
                else
                {
                    // Any other key is left unhandled so the field still processes normal typing.
                    e.Handled = false;
                }
            };

            _subtitleView = contentView.FindViewById<TintTextView>(Resource.Id.newgif_fragment_subtitleview);
            _noContentView = contentView.FindViewById<ViewGroup>(Resource.Id.newgif_fragment_nocontentview);

            _imageView = contentView.FindViewById<GifImageView>(Resource.Id.newgif_fragment_imageview);

            return parentView;
        }

        protected override void CancelButtonClicked(TintButton sender)
        {
            // When the recipient step is showing, Cancel goes back to picking: it hides the
            // recipient view and the preview and restores the button labels. From the picking step
            // it leaves the screen.
            if (_recipientView.Visibility == ViewStates.Visible)
            {
                SetRecipientViewVisible(false, true, null);
                SetImageViewVisibility(false, true);
                _cancelButton.SetText(Resource.String.dialog_cancel);
                _okButton.SetText(Resource.String.button_next);
            }
            else
            {
                Activity.OnBackPressed();
            }
        }

        protected override void OkButtonClicked(TintButton sender)
        {
            // From the picking step, OK moves to the recipient step and starts the preview of the
            // selected GIF. Pressing OK again on the recipient step posts.
            if (_recipientView.Visibility == ViewStates.Visible)
            {
                PostSweet().Forget();
            }
            else
            {
                SetRecipientViewVisible(true, true, null);
                SetImageViewVisibility(true, true);
                _cancelButton.SetText(Resource.String.button_previous);
                _okButton.SetText(Resource.String.button_post);
            }
        }

        private void MoveSearchBar(bool toTop, bool animated = true)
        {
            // Repeated calls in the same direction would replay the animation from the wrong start
            // offset.
            if (toTop == _searchBarIsUp)
            {
                return;
            }

            AlphaAnimation animation;
            Android.Animation.ObjectAnimator moveAnimation;
            if (toTop)
            {
                animation = new AlphaAnimation(1, 0);
                moveAnimation = Android.Animation.ObjectAnimator.OfFloat(_searchBarView, "TranslationY", 0, -SearchBarYDelta);
            }
            else
            {
                // Moving down throws away the results and selection and shows the subtitle before
                // it fades back in.
                _recyclerView.Visibility = ViewStates.Invisible;
                ClearData();
                _subtitleView.Visibility = ViewStates.Visible;
                animation = new AlphaAnimation(0, 1);
                moveAnimation = Android.Animation.ObjectAnimator.OfFloat(_searchBarView, "TranslationY", -SearchBarYDelta, 0);
            }

            // Passing animated=false gives a zero duration, so both changes happen at once.
            var duration = animated ? Activity.Resources.GetInteger(Android.Resource.Integer.ConfigShortAnimTime) : 0;
            animation.Duration = duration;
            // Keeps the subtitle at its final alpha after the fade ends.
            animation.FillAfter = true;
            animation.AnimationEnd += (sender, e) =>
            {
                if (toTop)
                {
                    // Only after the fade-out does the subtitle become invisible, so it stops
                    // taking space or touches while up.
                    _subtitleView.Visibility = ViewStates.Invisible;
                }
            };

            moveAnimation.SetDuration(duration);
            moveAnimation.Start();
            _subtitleView.StartAnimation(animation);

            // Set right away rather than when the animation ends, so a quick reverse call is not
            // dropped.
            _searchBarIsUp = toTop;
        }

        private async Task SearchGifAsync(string parameter, int offset = 0)
        {
            // Offset 0 means a new query, so old results and the selection are cleared. A non-zero
            // offset appends another page to the current list.
            if (offset == 0)
            {
                ClearData();
            }

            // Not cancelable, so the user cannot interact while the request is running.
            var dialog = new HUDDialogFragment("")
            {
                Cancelable = false
            };
            dialog.Show(Activity.FragmentManager);

            using (var giphyHelper = new GiphyHelper())
            {
                var gifs = await giphyHelper.SearchAsync(parameter, offset);
                if (gifs.IsNotEmpty())
                {
                    _noContentView.Visibility = ViewStates.Gone;
                    _recyclerView.Visibility = ViewStates.Visible;
                    // Set before AddRange so the cells bound by that call get the current list
                    // height.
                    _adapter.RecyclerViewHeight = _recyclerView.Height;
                    _adapter.AddRange(gifs);
                }
                else
                {
                    // An empty result shows the no-content view and hides the list, also for a
                    // later page.
                    _noContentView.Visibility = ViewStates.Visible;
                    _recyclerView.Visibility = ViewStates.Invisible;
                }

                // Dismissing can throw IllegalStateException, for example once the host activity
                // is no longer in a usable state. Here it is logged rather than escaping the task,
                // which is not awaited.
                try
                {
                    dialog.Dismiss();
                }
                catch (Java.Lang.IllegalStateException ex)
                {
                    Log.Error(TAG, "Cannot dismiss Dialog : " + ex);
                }
            }
        }

        private void ClearData()
        {
            // Clearing the adapter also resets its SelectedPos, and SelectItem(-1) hides OK to
            // match.
            _adapter.Clear();
            SelectItem(-1);
        }

        private void SelectItem(int index)
        {
            // -1 hides OK because there is nothing to continue with. Any other index only shows
            // the button; the adapter itself tracks which item is selected.
            if (index == -1)
            {
                _okButton.Visibility = ViewStates.Gone;
            }
            else
            {
                _okButton.Visibility = ViewStates.Visible;
                _okButton.SetText(Resource.String.button_next);
            }
        }

        private void SetImageViewVisibility(bool visible, bool animated)
        {
            AlphaAnimation animation;
            if (visible)
            {
                _imageView.Visibility = ViewStates.Visible;
                animation = new AlphaAnimation(0, 1);
                // Starts loading the adapter's selected GIF into the preview; this sets
                // _currentGif, which CreateSweet reads.
                SetGifAsync(_adapter.SelectedItem).Forget();
            }
            else
            {
                animation = new AlphaAnimation(1, 0);
            }

            var duration = animated ? Activity.Resources.GetInteger(Android.Resource.Integer.ConfigShortAnimTime) : 0;
            animation.Duration = duration;
            animation.FillAfter = true;
            animation.AnimationEnd += (sender, e) =>
            {
                // When hiding, the view stays visible until the fade-out finishes, then becomes
                // invisible and stops playing.
                if (!visible)
                {
                    _imageView.Visibility = ViewStates.Invisible;
                    _imageView.StopAnimation();
                }
            };

            _imageView.StartAnimation(animation);
        }
        public async Task SetGifAsync(Data gif)
        {
            // Showing the GIF that is already shown does nothing. A null argument while one is
            // shown clears the preview.
            if (_currentGif != null && _currentGif.Equals(gif))
            {
                return;
            }

            // Recorded before the first await so that a later call replaces it. The check after
            // the still image lets only the most recent call go on to load the animation.
            _currentGif = gif;
            await DisplayImageStillAsync();

            if (_currentGif != null && _currentGif.Equals(gif))
            {
                await DisplayAnimatedImageAsync();
            }
        }
        private async Task DisplayImageStillAsync()
        {
            // Cleared first so the previous GIF does not show while the new still loads.
            _imageView.SetImageDrawable(null);
            _imageView.ForceLayout();

            if (_currentGif != null)
            {
                _imageView.StopAnimation();

                var imageUrl = _currentGif.Images.FixedWidthStill.Url;
                await _imageView.SetImageUrlAsync(imageUrl);
            }
        }
        private async Task DisplayAnimatedImageAsync()
        {
            if (_currentGif != null)
            {
                // The animation comes from the small fixed-height rendition, and the still image
                // from the fixed-width one.
                var url = _currentGif.Images.FixedHeightSmall.Url;
                byte[] animatedData = null;
                using (var client = new HttpClient())
                {
                    try
                    {
                        animatedData = await client.GetByteArrayAsync(new Uri(url));
                    }
                    catch (UriFormatException ex)
                    {
                        Console.WriteLine(ex);
                    }
                }
                // Checking the URL against the current GIF discards a download that finished after
                // another GIF was chosen.
                if (animatedData != null && url.Equals(_currentGif.Images.FixedHeightSmall.Url))
                {
                    _imageView.SetBytes(animatedData);
                    _imageView.StartAnimation();
                    return;
                }
            }

            _imageView.StopAnimation();
        }
    }
}
