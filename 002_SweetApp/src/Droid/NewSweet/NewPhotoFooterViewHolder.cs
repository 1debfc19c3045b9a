using System;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using TordaRix.Droid;

namespace SweetApp.Droid.NewSweet
{
    public class NewPhotoFooterViewHolder : RecyclerView.ViewHolder
    {
        public EventHandler<AdapterClickEventArgs> Click;

        public NewPhotoFooterViewHolder(Context context, View itemView) : base(itemView)
        {
            ItemView.Click += (sender, e) =>
            {
                Click?.Invoke(sender, new AdapterClickEventArgs(AdapterPosition));
            };
        }
    }
}
