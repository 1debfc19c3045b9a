/*
 * Shows one quote's text and author and reports taps with the holder's adapter position and the
 * quote bound to it.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using SweetApp.Model.Contents;
using SweetApp.Model.Sweets;
using TordaRix.Droid;
using TordaRix.Droid.UI;

namespace SweetApp.Droid.NewSweet
{
    public class NewQuoteViewHolder : RecyclerView.ViewHolder
    {
        public EventHandler<AdapterItemClickEventArgs<ContentQuote>> Click;

        private TintTextView _textView;
        private TintTextView _authorTextView;
        /// <summary>
        /// The quote last bound, sent with clicks and used by Bind to skip a redundant update.
        /// </summary>
        private ContentQuote _item;

        public Context Context { get; set; }

        public NewQuoteViewHolder(Context context, View itemView) : base(itemView)
        {
            Context = context;

            _textView = itemView.FindViewById<TintTextView>(Resource.Id.newquote_fragment_textview);
            _authorTextView = itemView.FindViewById<TintTextView>(Resource.Id.newquote_fragment_authorview);
            
            ItemView.Click += (sender, e) =>
            {
                // Taps are ignored when no handler is attached.
                if (Click != null)
                {
                    Click(sender, new AdapterItemClickEventArgs<ContentQuote>(AdapterPosition, _item));
                }
            };
        }

        public void Bind(ContentQuote quote)
        {
            // Binding an equal quote, for example when only the selection highlight changed,
            // leaves the text views as they are.
            if (_item != null && _item.Equals(quote))
            {
                return;
            }
            _item = quote;

            _textView.Text = quote.Content;
            _authorTextView.Text = quote.Author;
        }
    }
}
