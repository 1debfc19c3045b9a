/*
 * A timeline content view for GIF items that shows only a still frame. BindAsync checks the item
 * and keeps its ContentGif. It then loads the fixed-width still image from the GIF's data into the
 * inflated image view, leaving IsPlaying false.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Android.Util;
using SweetApp.Model.Contents;
using SweetApp.UI.Timeline;
using GiphyDotNet.Model.GiphyImage;
using TordaRix.Droid;
using TordaRix.Droid.UI;

namespace SweetApp.Droid.Timeline
{
	public class GifContentView : SlidingLinearLayout, ITimelineContentViewHolder
	{
		private ContentGif _currentGif;
        private TintImageView _imageView;

		public bool IsPlaying
		{
			get;
			set;
		}

		public GifContentView (Context context) : base (context)
		{
			Initialize ();
		}

		public GifContentView (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			Initialize ();
		}

		public GifContentView (Context context, IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle)
		{
			Initialize ();
		}

		private void Initialize ()
		{
            // Inflates the layout into this view itself, so every constructor ends up with the
            // same children.
            LayoutInflater.From (Context).Inflate (Resource.Layout.GifContentView, this);
			
            _imageView = FindViewById<TintImageView> (Resource.Id.imageView);
		}

		public View View => this;

		/// <summary>
		/// There is no bottom padding to adjust in this layout; the method exists to satisfy
		/// ITimelineContentViewHolder.
		/// </summary>
		public void RemoveBottomMarginIfNeeded ()
		{
		}

        public async Task BindAsync(ITimelineItem item, bool showAdditionalAction)
		{
			if (item == null)
			{
				throw new System.ArgumentNullException(nameof (item));
			}

            _currentGif = item.Content as ContentGif;
            if (_currentGif == null)
            {
                // Any content other than ContentGif is rejected; by this point _currentGif has
                // already been set to null.
                throw new ArgumentException(nameof(item));
            }
			
			IsPlaying = false;

			await DisplayImageStillAsync ();
		}

		private async Task<Data> DisplayImageStillAsync ()
		{
			// Clears the old image first so a recycled view does not show the previous GIF while
			// data loads; if no data comes back, the view stays empty.
			_imageView.SetImageDrawable (null);
			if (_currentGif != null)
			{
                var data = await _currentGif.GetDataAsync();
				if (data != null)
				{
					await _imageView.SetImageUrlAsync (data.Images.FixedWidthStill.Url);

					IsPlaying = false;
					return data;
				}
			}

			IsPlaying = false;
			return null;
		}
    }
}
