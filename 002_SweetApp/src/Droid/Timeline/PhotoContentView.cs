/*
 * A timeline content view for photo items: an image plus an optional annotation line. BindAsync
 * shows the annotation only when it has non-whitespace text. It loads the photo URL when the
 * content is a ContentPhoto.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using SweetApp.UI.Timeline;
using SweetApp.Model.Contents;
using TordaRix.Droid;
using TordaRix.Droid.UI;

namespace SweetApp.Droid.Timeline
{
	public class PhotoContentView : SlidingLinearLayout, ITimelineContentViewHolder
	{
        private TintImageView _imageView;
		private TintTextView _annotationTextView;

        public PhotoContentView (Context context) : base (context)
		{
			Initialize ();
		}

        public PhotoContentView (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			Initialize ();
		}

        public PhotoContentView (Context context, IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle)
		{
			Initialize ();
		}

        private void Initialize ()
		{
            LayoutInflater.From (Context).Inflate (Resource.Layout.PhotoContentView, this);
            
            _imageView = FindViewById<TintImageView> (Resource.Id.imageView);
			_annotationTextView = FindViewById<TintTextView> (Resource.Id.annotationTextView);
		}

		public View View => this;

		/// <summary>
		/// Nothing to adjust in this layout; the method is part of ITimelineContentViewHolder.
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

            // Null, empty or whitespace-only annotations hide the text view with Gone, so it takes
            // up no space.
            if (item.Annotation.IsNotWhitespace())
			{
				_annotationTextView.Visibility = ViewStates.Visible;
				_annotationTextView.Text = item.Annotation;
			}
			else
			{
				_annotationTextView.Visibility = ViewStates.Gone;
			}

            // Unlike the other content views, non-photo content does not throw here; the image
            // view keeps whatever it already held.
            if (item.Content is ContentPhoto photoContent)
            {
                await _imageView.SetImageUrlAsync(photoContent.ImageURL);
            }
        }
    }
}
