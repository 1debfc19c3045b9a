/*
 * Backs the quote picker's list and tracks which one quote is selected. Clear and AddRange replace
 * or extend the quotes. A cell click first sets SelectedPos and then raises ItemClick, so handlers
 * can read SelectedItem at once. SelectedPos refreshes the old and new rows so that binding moves
 * the highlight.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Support.V7.Widget;
using Android.Views;
using SweetApp.Model.Contents;
using TordaRix.Droid;
using SweetApp.Helpers;

namespace SweetApp.Droid.NewSweet
{
    public class NewQuoteAdapter : RecyclerView.Adapter
    {
        public EventHandler<AdapterItemClickEventArgs<ContentQuote>> ItemClick;

        /// <summary>
        /// Quotes in display order; adapter positions index straight into this list.
        /// </summary>
        private IList<ContentQuote> _quotes = new List<ContentQuote>();

        /// <summary>
        /// -1 means no selection; any other value is an index into _quotes.
        /// </summary>
        private int _selectedPos = -1;
        
        private Context Context { get; set; }
        
        public int SelectedPos
        {
            get { return _selectedPos; }
            set
            {
                // Equal values are ignored. Otherwise the old row is redrawn without its highlight
                // and the new row with it; for example, going from 1 to 3 notifies row 1 and then
                // row 3.
                if (_selectedPos != value)
                {
                    if (_selectedPos >= 0)
                    {
                        NotifyItemChanged(_selectedPos);
                    }

                    _selectedPos = value;

                    if (_selectedPos >= 0)
                    {
                        NotifyItemChanged(_selectedPos);
                    }
                }
            }
        }
        public ContentQuote SelectedItem
        {
            get
            {
                if (SelectedPos < 0)
                {
                    return null;
                }
                return _quotes[SelectedPos];
            }
        }

        public NewQuoteAdapter(Context context)
        {
            Context = context;
        }

        public void Clear()
        {
            _quotes.Clear();
            NotifyDataSetChanged();
            // Resets after the list is emptied, so SelectedItem returns null afterwards.
            SelectedPos = -1;
        }
        public void AddRange(IEnumerable<ContentQuote> data)
        {
            _quotes.AddRange(data);
            NotifyDataSetChanged();
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.newquote_fragment_item, parent, false);
            var viewHolder = new NewQuoteViewHolder(Context, itemView);
            viewHolder.Click += (sender, e) =>
            {
                SelectedPos = e.Position;
                ItemClick?.Invoke(sender, e);
            };
            return viewHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var quoteHolder = (NewQuoteViewHolder)holder;
            quoteHolder.Bind(_quotes[position]);
            // The highlight comes from this Selected flag, which SelectedPos updates by notifying
            // rows.
            quoteHolder.ItemView.Selected = (position == _selectedPos);
        }

        public override int ItemCount
        {
            get
            {
                return _quotes.Count;
            }
        }
    }
}
