/*
 * A timeline content view for link previews: URL, title, description, preview image, and an
 * optional see area. BindAsync sets the see area's visibility on every call. It rewrites the texts
 * and reloads the image only when the item differs from the one kept in _item.
 */
using System.Threading.Tasks;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using TordaRix.Droid;
using TordaRix.Droid.UI;
using SweetApp.UI.Timeline;
using SweetApp.Model.Contents;

namespace SweetApp.Droid.Timeline
{
	public class LinkContentView : SlidingLinearLayout, ITimelineContentViewHolder
	{
        /// <summary>
        /// The last item bound; it is null until the first BindAsync, so the first comparison is
        /// always unequal.
        /// </summary>
        private ITimelineItem _item;
        private ViewGroup _textLayout;
        private TintImageView _imageView;
		private TintTextView _urlTextView;
		private TintTextView _titleTextView;
		private TintTextView _descTextView;
		private ViewGroup _seeView;

		public LinkContentView (Context context) : base (context)
		{
			Initialize ();
		}

		public LinkContentView (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			Initialize ();
		}

		public LinkContentView (Context context, IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle)
		{
			Initialize ();
		}

		private void Initialize ()
		{
            LayoutInflater.From (Context).Inflate (Resource.Layout.LinkContentView, this);
            
            _imageView = FindViewById<TintImageView> (Resource.Id.imageView);
			_textLayout = FindViewById<ViewGroup> (Resource.Id.textLayout);
			_urlTextView = FindViewById<TintTextView> (Resource.Id.urlTextView);
			_titleTextView = FindViewById<TintTextView> (Resource.Id.titleTextView);
			_descTextView = FindViewById<TintTextView> (Resource.Id.descTextView);
			_seeView = FindViewById<ViewGroup> (Resource.Id.seeView);
		}

		public View View => this;

		public void RemoveBottomMarginIfNeeded ()
		{
			// Sets bottom padding equal to top padding and keeps the left, top and right values,
			// e.g. top 8 and bottom 16 becomes 8 and 8.
			_textLayout.SetPadding (_textLayout.PaddingLeft, _textLayout.PaddingTop, _textLayout.PaddingRight, _textLayout.PaddingTop);
		}

		public async Task BindAsync(ITimelineItem item, bool showAdditionalAction)
		{
			if (item == null)
			{
				throw new System.ArgumentNullException(nameof(item));
			}

            // Visibility is applied before the equality check, so it updates even when the same
            // item is bound again.
            if (showAdditionalAction)
            {
                _seeView.Visibility = ViewStates.Visible;
            }
            else
            {
                _seeView.Visibility = ViewStates.Gone;
            }

            if (!item.Equals(_item))
			{
                _item = item;
                var linkContent = item.Content as ContentLink;
				// Any content other than ContentLink throws ArgumentException; _item has already
				// been stored at this point.
				if (linkContent == null)
				{
					throw new System.ArgumentException(nameof(item));
				}

				_urlTextView.Text = linkContent.URL;
				_titleTextView.Text = linkContent.Title;
				_descTextView.Text = linkContent.Description;
				
                // The image load is awaited last, so BindAsync completes only after the texts are
                // set and the image call returns.
                await _imageView.SetImageUrlAsync(linkContent.ImageURL);
			}
        }
    }
}
