/*
 * Timeline cell for text content. It is a sliding linear layout that inflates Timeline_TextContent
 * into itself on every constructor path and keeps a reference to the inner TintTextView. BindAsync
 * checks that the item carries ContentText, sets that text, and completes with an already finished
 * task. The cell exposes itself through View so holders can treat it like any other timeline
 * content view.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Locations;
using Android.Runtime;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Widget;
using TordaRix.Droid;
using TordaRix.Droid.UI;
using SweetApp.Model.Contents;
using SweetApp.UI.Timeline;

namespace SweetApp.Droid.Timeline
{
	public class TextContentView : SlidingLinearLayout, ITimelineContentViewHolder
	{
		TintTextView _textView;

		public TextContentView(Context context) : base(context)
		{
			Initialize();
		}

		public TextContentView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Initialize();
		}

		public TextContentView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
			Initialize();
		}

		void Initialize()
		{
			// Inflating with this as the root attaches the layout's children directly to the cell,
			// so the text view can be found on the next line.
			LayoutInflater.From(Context).Inflate(Resource.Layout.Timeline_TextContent, this);
			_textView = FindViewById<TintTextView>(Resource.Id.timeline_text_content_textview);
		}

		public View View
		{
			get { return this; }
		}

		public void RemoveBottomMarginIfNeeded()
		{
            // Bottom padding is set equal to top padding. Example: top 8 and bottom 16 become top
            // 8 and bottom 8, while left and right are unchanged.
            SetPadding(PaddingLeft, PaddingTop, PaddingRight, PaddingTop);
		}

		public async Task BindAsync(ITimelineItem item, bool showAdditionalAction)
		{
			if (item == null)
			{
				throw new ArgumentNullException(nameof(item));
			}

			// Content of any other type throws ArgumentException, with the parameter name as its
			// message.
			if (!(item.Content is ContentText content))
			{
				throw new ArgumentException(nameof(item));
			}

			_textView.SetText(content.Text, TextView.BufferType.Normal);
			// No real async work happens here. The await only keeps the method matching the
			// interface's task-returning signature.
			await TasksHelper.SuccessTask;
		}
	}
}
