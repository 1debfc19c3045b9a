/*
 * Lists photos from a media cursor between a fixed header cell and a fixed footer cell. Position 0
 * is the header and raises NewPhotoClick. The last position is the footer and raises GalleryClick.
 * Every position in between shows the cursor row one before it and raises ItemClick with that
 * photo's path. Assigning Cursor refreshes the whole list; a null or closed cursor leaves only the
 * header and footer.
 */
using System;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using TordaRix.Droid;

namespace SweetApp.Droid.NewSweet
{
    public class NewPhotoAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// View-type codes returned by GetItemViewType and matched in OnCreateViewHolder.
        /// </summary>
        private static int HEADER = 0;
        private static int VIEW = 1;
        private static int FOOTER = 2;

        public EventHandler<AdapterItemClickEventArgs<string>> ItemClick;
        public EventHandler<EventArgs> NewPhotoClick;
        public EventHandler<EventArgs> GalleryClick;

        /// <summary>
        /// Row source for photo cells; each row must have "_id" and "_data" columns.
        /// </summary>
        private Android.Database.ICursor _cursor;

        private Context Context { get; set; }

        public Android.Database.ICursor Cursor
        {
            get { return _cursor; }
            set
            {
                _cursor = value;
                NotifyDataSetChanged();
            }
        }

        public NewPhotoAdapter(Context context, Android.Database.ICursor cursor = null)
        {
            Context = context;
            Cursor = cursor;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            if (viewType == HEADER)
            {
                var headerView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.newphoto_fragment_headeritem, parent, false);
                var headerViewHolder = new NewPhotoHeaderViewHolder(Context, headerView);
                headerViewHolder.Click += (sender, e) =>
                {
                    NewPhotoClick?.Invoke(sender, e);
                };
                return headerViewHolder;
            }
            else if (viewType == FOOTER)
            {
                var footerView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.newphoto_fragment_footeritem, parent, false);
                var footerViewHolder = new NewPhotoFooterViewHolder(Context, footerView);
                footerViewHolder.Click += (sender, e) =>
                {
                    GalleryClick?.Invoke(sender, e);
                };
                return footerViewHolder;
            }
            else
            {
                var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.newphoto_fragment_item, parent, false);
                var viewHolder = new NewPhotoViewHolder(Context, itemView);
                viewHolder.Click += (sender, e) =>
                {
                    ItemClick?.Invoke(sender, e);
                };
                return viewHolder;
            }
        }

        public override int GetItemViewType(int position)
        {
            if (position == 0)
            {
                return HEADER;
            }
            else if ((Cursor == null || Cursor.IsClosed) && position == 1 || position == Cursor.Count + 1)
            {
                return FOOTER;
            }
            else
            {
                return VIEW;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Header and footer hold no per-position data, so only photo cells read from the
            // cursor, and only while it is open.
            if (GetItemViewType(position) == VIEW &&
                holder is NewPhotoViewHolder &&
                Cursor != null &&
                !Cursor.IsClosed)
            {
                var photoHolder = (NewPhotoViewHolder)holder;

                // Moves the cursor back one row to skip the header: position 1 reads row 0.
                Cursor.MoveToPosition(position - 1);
                // GetColumnIndexOrThrow throws if the cursor lacks the column, rather than
                // returning -1.
                var imageId = Cursor.GetInt(Cursor.GetColumnIndexOrThrow("_id"));
                var path = Cursor.GetString(Cursor.GetColumnIndexOrThrow("_data"));
                photoHolder.Bind(imageId, path);
            }
        }

        public override int ItemCount
        {
            get
            {
                // The header plus the rows plus the footer. Three rows give 5 items, and a null or
                // closed cursor gives 2.
                return 1 + ((Cursor != null && !Cursor.IsClosed) ? Cursor.Count : 0) + 1;
            }
        }
    }
}
