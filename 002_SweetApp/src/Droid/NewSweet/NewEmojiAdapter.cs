/*
 * Feeds a grid of emoji choices. NewEmojiAdapter hands each ContentEmoji to a recycled
 * NewEmojiItemView, which loads the emoji image from its URL while a spinner shows. The adapter
 * also holds one selected position, and each view's background shows whether its position is that
 * one. Setting Items or SelectedPos calls NotifyDataSetChanged, so replacing either redraws every
 * visible cell.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;
using TordaRix;
using TordaRix.Droid;
using TordaRix.Droid.UI;
using SweetApp.Model.Contents;

namespace SweetApp.Droid.NewSweet
{
    public class NewEmojiAdapter : BaseAdapter
    {
        #region Initialize

        public NewEmojiAdapter(Context context, IList<ContentEmoji> items = null)
        {
            Context = context;
            Items = items;
        }

        #endregion

        #region Fields

        Context Context { get; set; }

        IList<ContentEmoji> _items;

        public IList<ContentEmoji> Items
        {
            get
            {
                return _items;
            }
            set
            {
                // A null list becomes an empty one, so Count and GetView never dereference null. A
                // non-null list is kept by reference.
                _items = value ?? new List<ContentEmoji>();
                NotifyDataSetChanged();
            }
        }
        #endregion

        /// <summary>
        /// -1 means nothing is selected. SelectedItem returns null for it and for any index past
        /// the end, such as 5 with a four-item list.
        /// </summary>
        int _selectedPos = -1;

        public int SelectedPos
        {
            get
            {
                return _selectedPos;
            }
            set
            {
                _selectedPos = value;
                NotifyDataSetChanged();
            }
        }

        public ContentEmoji SelectedItem
        {
            get
            {
                if (SelectedPos < 0 || SelectedPos >= Items.Count)
                {
                    return null;
                }
                return Items[SelectedPos];
            }
        }

        #region Adapter

        public override int Count
        {
            get
            {
                return Items.Count;
            }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }

        public override long GetItemId(int position)
        {
            return 0;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView as NewEmojiItemView;
            if (view == null)
            {
                view = new NewEmojiItemView(Context);
            }

            var item = _items[position];
            // Rebinds only when the recycled view holds a different emoji, so redrawing the same
            // cell doesn't restart its image load. The load runs fire-and-forget.
            if (view.Item == null || !view.Item.Equals(item))
            {
                view.BindAsync(item).Forget();
            }

            // Selection and layout are applied on a later pass of the view's message queue. They
            // are re-applied on every call because a recycled view may still carry the previous
            // cell's highlight.
            view.Post(new Runnable(() =>
            {
                view.SetSelection(position == _selectedPos);
                view.RequestLayout();
            }));

            return view;
        }

        #endregion

    }

    public class NewEmojiItemView : RelativeLayout
    {
        #region Fields

        SquaredTintImageView _imageView;
        ProgressBar _progressBar;

        public ContentEmoji Item
        {
            get;
            set;
        }

        #endregion

        #region Initialize

        public NewEmojiItemView(Context context) : base(context)
        {
            Initialize(null);
        }
        public NewEmojiItemView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize(attrs);
        }

        public NewEmojiItemView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize(attrs);
        }

        void Initialize(IAttributeSet attrs)
        {
            LayoutInflater.From(Context).Inflate(Resource.Layout.NewEmojitemView, this);
            _imageView = FindViewById<SquaredTintImageView>(Resource.Id.ImageView);
            _progressBar = FindViewById<ProgressBar>(Resource.Id.ProgressbarImage);
            this.SetBackgroundResource(Resource.Drawable.RoundedBackgroundAutoTintTransparent);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Shows the spinner and clears the old image, then loads the new URL only if the emoji
        /// differs from the stored one. Item is set before the await, so a GetView call made during
        /// the load sees the new emoji and doesn't start a second load.
        /// </summary>
        public async Task BindAsync(ContentEmoji item)
        {
            _progressBar.Visibility = ViewStates.Visible;
            _imageView.SetImageDrawable(null);
            if (!item.Equals(Item))
            {
                Item = item;
                await _imageView.SetImageUrlAsync(item.URL);
            }
            _progressBar.Visibility = ViewStates.Gone;
        }

        public void SetSelection(bool selected)
        {
            // The white rounded background marks the selected cell and the transparent one marks
            // the rest. The transparent one is also set at inflation.
            this.SetBackgroundResource(selected ? Resource.Drawable.RoundedBackgroundAutoTintWhite : Resource.Drawable.RoundedBackgroundAutoTintTransparent);
        }

        #endregion
    }
}
