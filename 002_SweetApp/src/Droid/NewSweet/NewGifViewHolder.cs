/*
 * Shows one cell of the GIF result grid. BindAsync sizes the cell to the GIF's aspect ratio, shows
 * a still frame and then swaps in the animation, with a progress bar in between. Recycled holders
 * can be rebound while an earlier bind is still awaiting, so _currentGif records the latest item
 * and each step checks it before touching the view. Clicks report the holder's adapter position
 * and the GIF it holds.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Felipecsl.GifImageViewLibrary;
using GiphyDotNet.Model.GiphyImage;
using SweetApp.Helpers;
using TordaRix.Droid;
using System.Drawing;
using System.Net.Http;

namespace SweetApp.Droid.NewSweet
{
    public class NewGifViewHolder : RecyclerView.ViewHolder
    {
        public EventHandler<AdapterItemClickEventArgs<Data>> Click;

        private readonly GifImageView _imageView;

        private readonly ProgressBar _progressBar;

        public Context Context { get; set; }

        /// <summary>
        /// The GIF from the most recent BindAsync call; it is compared after each await to drop
        /// stale results.
        /// </summary>
        private Data _currentGif;

        public NewGifViewHolder(Context context, View itemView) : base(itemView)
        {
            Context = context;

            _imageView = itemView.FindViewById<GifImageView>(Resource.Id.newgif_fragment_item_imageview);
            _progressBar = itemView.FindViewById<ProgressBar>(Resource.Id.newgif_fragment_item_progressbar);

            ItemView.Click += (sender, e) =>
            {
                // AdapterPosition is read at click time, so it reflects the current place in the
                // list.
                Click?.Invoke(sender, new AdapterItemClickEventArgs<Data>(AdapterPosition, _currentGif));
            };
        }

        public async Task BindAsync(GiphySearchResultWrapper searches, int index, float height)
        {
            // A missing list or an out-of-range index leaves the cell empty and still.
            if (searches == null || index < 0 || index >= searches.Count)
            {
                _imageView.SetImageDrawable(null);
                _imageView.StopAnimation();
                return;
            }

            var gif = searches[index];
            // Rebinding the same GIF, for example after a NotifyItemChanged for selection, keeps
            // the loaded image and does not download again.
            if (_currentGif != null && _currentGif.Equals(gif))
            {
                return;
            }
            _currentGif = gif;

            _progressBar.Visibility = ViewStates.Visible;

            var ratio = searches.GetImageSize(index);
            // A laid-out cell's real height wins over the hint passed by the adapter, which is
            // only used before first layout.
            if (ItemView.Height > 0)
            {
                height = ItemView.Height;
            }
            // The width given is float.MaxValue, so only the height limits the target size. The
            // width that results becomes the cell width, while the cell's height matches the
            // parent.
            var source = new SizeF(float.MaxValue, height);
            var target = source.WithAspectRatio(ratio);
            ItemView.LayoutParameters = new ViewGroup.LayoutParams((int)target.Width, ViewGroup.LayoutParams.MatchParent);

            var cts = new CancellationTokenSource();

            _imageView.SetImageDrawable(null);
            _imageView.StopAnimation();
            try
            {
                var still = await searches.GetImageStillAsync(index, cts.Token);
                if (still != null)
                {
                    var stillImage = await BitmapFactory.DecodeByteArrayAsync(still, 0, still.Length);
                    // The holder may have been rebound while decoding, so the bitmap is shown only
                    // if this GIF is still current. The animated bytes are checked the same way.
                    if (_currentGif.Equals(gif))
                    {
                        _imageView.SetImageBitmap(stillImage);

                        var image = await searches.GetImageAsync(index, cts.Token);
                        if (image != null && _currentGif.Equals(gif))
                        {
                            _imageView.SetBytes(image);
                            _imageView.StartAnimation();
                        }
                    }
                }
            }
            finally
            {
                // Only the latest bind hides the spinner, so an older, finished bind cannot hide a
                // newer bind's progress bar.
                if (_currentGif.Equals(gif))
                {
                    _progressBar.Visibility = ViewStates.Gone;
                }
            }
        }
        /// <summary>
        /// Returns the result of loading the fixed-width still URL, or false when no GIF is bound.
        /// </summary>
        private async Task<bool> DisplayImageStillAsync()
        {
            _imageView.SetImageDrawable(null);
            _imageView.ForceLayout();

            if (_currentGif != null)
            {
                _imageView.StopAnimation();

                var imageUrl = _currentGif.Images.FixedWidthStill.Url;
                return await _imageView.SetImageUrlAsync(imageUrl);
            }

            return false;
        }

        private async Task DisplayAnimatedImageAsync()
        {
            if (_currentGif != null)
            {
                var url = _currentGif.Images.FixedHeightSmall.Url;
                byte[] animatedData = null;

                using (var client = new HttpClient())
                {
                    animatedData = await client.GetByteArrayAsync(new Uri(url));
                }

                // The URL comparison discards the download if the bound GIF changed while it was
                // in progress.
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
