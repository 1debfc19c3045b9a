/*
 * Lists the kinds of sweet a user can start, each row showing a type's icon and title.
 * NewSweetAdapter inflates a NewSweetViewHolder per row and forwards each holder's Click as its
 * own ItemClick, so a listener subscribes once on the adapter. SweetTypeExtensions maps each
 * SweetType to the string and drawable resource ids the rows display.
 */
using System;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using TordaRix;
using TordaRix.Droid;
using TordaRix.Droid.UI;
using SweetApp.Model.Sweets;

namespace SweetApp.Droid.NewSweet
{
    public class NewSweetAdapter : RecyclerView.Adapter
    {
        #region  Initialize

        public NewSweetAdapter(Context context, SweetType[] items = null)
        {
            Context = context;
            Items = items;
        }

        #endregion

        #region Specific Fields
        private SweetType[] _items;

        #endregion


        #region Fields

        Context Context { get; set; }

        public SweetType[] Items
        {
            get
            {
                return _items;
            }
            set
            {
                // Null becomes an empty array so that ItemCount and OnBindViewHolder can index
                // Items without a null check. Either way, the list is redrawn.
                if (value == null)
                {
                    _items = new SweetType[] { };
                }
                else
                {
                    _items = value;
                }
                NotifyDataSetChanged();
            }
        }
        #endregion


        #region Events

        public event EventHandler<AdapterItemClickEventArgs<SweetType>> ItemClick;

        #endregion

        #region Methods

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.NewSweetItemView, parent, false);
            var vh = new NewSweetViewHolder(Context, itemView);
            // The handler is attached once per created holder, not per bind, so a recycled row
            // raises the event only once per tap.
            vh.Click += (sender, e) =>
            {
                ItemClick?.Invoke(sender, e);
            };
            return vh;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // The cast assumes every holder comes from OnCreateViewHolder above.
            var vh = holder as NewSweetViewHolder;
            var item = Items[position];
            vh.Bind(item);
        }

        public override int ItemCount
        {
            get
            {
                return Items.Length;
            }
        }

        #endregion
    }

    public class NewSweetViewHolder : RecyclerView.ViewHolder
    {
        #region Fields

        readonly TintImageView _iconImageView;
        readonly TintTextView _titleTextView;

        #endregion

        #region Fields

        public SweetType Item { get; set; }

        #endregion

        #region Initialize

        public NewSweetViewHolder(Context context, View itemView) : base(itemView)
        {
            _iconImageView = itemView.FindViewById<TintImageView>(Resource.Id.IconImageView);
            _titleTextView = itemView.FindViewById<TintTextView>(Resource.Id.TitleTextView);

            ItemView.Click += (object sender, EventArgs e) =>
            {
                // AdapterPosition is read at click time, so it gives the row's current place in
                // the list rather than its place when it was bound.
                Click?.Invoke(sender, new AdapterItemClickEventArgs<SweetType>(AdapterPosition, Item));
            };
        }

        #endregion

        #region Methods

        public void Bind(SweetType item)
        {
            // Skips resetting the icon and title when the holder already shows this type.
            if (!item.Equals(Item))
            {
                Item = item;
                _iconImageView.SetImageResource(item.GetIconResId());
                _titleTextView.SetText(item.GetTitleResId());
            }
        }

        #endregion

        #region Events

        public event EventHandler<AdapterItemClickEventArgs<SweetType>> Click;

        #endregion
    }

    public static class SweetTypeExtensions
    {
        #region Methods

        public static int GetTitleResId(this SweetType val)
        {
            switch (val)
            {
                case SweetType.Text:
                    return Resource.String.title_text;
                case SweetType.Photo:
                    return Resource.String.title_photo;
                case SweetType.Emoji:
                    return Resource.String.title_emoji;
                case SweetType.Gif:
                    return Resource.String.title_gif;
                case SweetType.Quote:
                    return Resource.String.title_quote;
                case SweetType.Link:
                    return Resource.String.Title_link;
                default:
                    // Any type not listed yields 0 rather than a resource id.
                    return 0;
            }
        }
        public static int GetIconResId(this SweetType val)
        {
            switch (val)
            {
                case SweetType.Text:
                    return Resource.Drawable.IconPostText;
                case SweetType.Photo:
                    return Resource.Drawable.iconPostImage;
                case SweetType.Emoji:
                    return Resource.Drawable.iconPostEmoji;
                case SweetType.Gif:
                    return Resource.Drawable.iconPostGif;
                case SweetType.Quote:
                    return Resource.Drawable.iconPostQuote;
                case SweetType.Link:
                    return Resource.Drawable.iconPostLink;
                default:
                    // As with titles, any type not listed yields 0.
                    return 0;
            }
        }

        #endregion
    }
}
