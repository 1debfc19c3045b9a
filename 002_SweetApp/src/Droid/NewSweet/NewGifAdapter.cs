/*
 * Backs the horizontal GIF picker's list with Giphy search results and tracks which one item is
 * selected. New results are appended with AddRange, and Clear empties them and drops the
 * selection. Each cell binds asynchronously through NewGifViewHolder without being awaited. A cell
 * click first updates SelectedPos and then re-raises ItemClick, so handlers already see the new
 * selection. Changing SelectedPos redraws the old and new rows, and binding sets each row's
 * Selected flag from it.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Support.Design.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Felipecsl.GifImageViewLibrary;
using GiphyDotNet.Model.GiphyImage;
using SweetApp.Helpers;
using TordaRix.Droid;

namespace SweetApp.Droid.NewSweet
{
    public class NewGifAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Raised after SelectedPos has been updated for the clicked cell, so handlers can read
        /// SelectedItem.
        /// </summary>
        public EventHandler<AdapterItemClickEventArgs<Data>> ItemClick;

        /// <summary>
        /// Holds every loaded result in order; adapter positions index straight into it.
        /// </summary>
        private readonly GiphySearchResultWrapper _searches = new GiphySearchResultWrapper();

        /// <summary>
        /// -1 means nothing is selected; any other value is a position in _searches.
        /// </summary>
        private int _selectedPos = -1;
        
        private Context Context { get; set; }

        /// <summary>
        /// Set by the owner before results are added; half of it is the fallback cell height in
        /// OnBindViewHolder.
        /// </summary>
        public float RecyclerViewHeight { get; set; }

        public int SelectedPos
        {
            get { return _selectedPos; }
            set
            {
                // Setting the same value does nothing. Otherwise both the old row and the new row
                // are refreshed, so OnBindViewHolder clears one highlight and sets the other. For
                // example, going from 2 to 5 notifies row 2 and then row 5, and going to -1
                // notifies only the old row.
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

        public Data SelectedItem
        {
            get
            {
                // With no selection this returns null instead of indexing the list.
                if (SelectedPos < 0)
                {
                    return null;
                }
                return _searches[SelectedPos];
            }
        }

        public NewGifAdapter(Context context)
        {
            Context = context;
        }

        public void Clear()
        {
            _searches.Clear();
            NotifyDataSetChanged();
            // Resets after the data is gone, so SelectedItem returns null from now on.
            SelectedPos = -1;
        }
        public void AddRange(Data[] data)
        {
            _searches.AddRange(data);
            NotifyDataSetChanged();
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.newgif_fragment_item, parent, false);
            var viewHolder = new NewGifViewHolder(Context, itemView);
            viewHolder.Click += (sender, e) =>
            {
                SelectedPos = e.Position;
                ItemClick?.Invoke(sender, e);
            };
            return viewHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var gifHolder = (NewGifViewHolder)holder;
            // Not awaited, so several binds can overlap; the holder drops stale results itself.
            // Half the list height is passed because the fragment lays cells out in two rows.
            gifHolder.BindAsync(_searches, position, RecyclerViewHeight / 2).Forget();
            gifHolder.ItemView.Selected = (position == _selectedPos);
        }

        public override int ItemCount
        {
            get
            {
                if (_searches != null)
                {
                    return _searches.Count;
                }
                return 0;
            }
        }
    }
}
