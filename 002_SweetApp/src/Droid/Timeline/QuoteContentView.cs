/*
 * A timeline content view for quote items: the quote text, led by a quote-mark image, in an
 * auto-fitting text view, with the author below. All the binding work is synchronous, wrapped in
 * the async BindAsync contract.
 */
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using ME.Grantland.Widget;
using SweetApp.UI.Timeline;
using SweetApp.Model.Contents;
using TordaRix.Droid.UI;
using TordaRix.Droid;

namespace SweetApp.Droid.Timeline
{
	public class QuoteContentView : SlidingLinearLayout, ITimelineContentViewHolder
	{
        private AutofitTextView _quoteTextView;
		private TintTextView _authorTextView;

        public QuoteContentView (Context context) : base (context)
		{
			Initialize ();
		}

        public QuoteContentView (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			Initialize ();
		}

        public QuoteContentView (Context context, IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle)
		{
			Initialize ();
		}

        private void Initialize ()
		{
            LayoutInflater.From (Context).Inflate (Resource.Layout.QuoteContentView, this);
            
            _quoteTextView = FindViewById<AutofitTextView> (Resource.Id.quoteTextView);
			_authorTextView = FindViewById<TintTextView> (Resource.Id.authorTextView);
		}

		public View View => this;

		public void RemoveBottomMarginIfNeeded ()
		{
			// Sets bottom padding to match top padding on this layout itself.
			this.SetPadding (this.PaddingLeft, this.PaddingTop, this.PaddingRight, this.PaddingTop);
		}

        public async Task BindAsync(ITimelineItem item, bool showAdditionalAction)
		{
			if (item == null)
			{
				throw new System.ArgumentNullException (nameof (item));
			}

            // Any content other than ContentQuote throws ArgumentException.
            if (!(item.Content is ContentQuote quoteContent))
			{
				throw new System.ArgumentException (nameof (item));
			}

			// The two leading spaces make room for the mark. An ImageSpan over characters 0 to 1
			// replaces the first space with the quoteMark drawable aligned to the baseline, and
			// the second space separates it from the text, so "  Hi" draws as mark, space, Hi.
			var spannableBuilder = new SpannableStringBuilder ("  " + quoteContent.Content);
			spannableBuilder.SetSpan (new ImageSpan (this.Context, Resource.Drawable.quoteMark, SpanAlign.Baseline), 0, 1, SpanTypes.ExclusiveExclusive);

			// The Spannable buffer type keeps the image span attached to the text.
			_quoteTextView.SetText (spannableBuilder, TextView.BufferType.Spannable);
			_authorTextView.SetText (quoteContent.Author, TextView.BufferType.Normal);

			// Awaits an already finished task; nothing in this method is asynchronous.
			await TasksHelper.SuccessTask;
        }
    }
}
