using System;
using Android.Content;
using Android.Provider;
using Android.Support.V7.Widget;
using Android.Views;
using Refractored.Controls;
using TordaRix.Droid;
using Android.Widget;

namespace SweetApp.Droid.NewSweet
{
    /// <summary>
    /// Cell for the header slot of the photo list; a tap raises Click with its adapter position,
    /// which the adapter forwards as NewPhotoClick.
    /// </summary>
    public class NewPhotoHeaderViewHolder : RecyclerView.ViewHolder
    {
        public EventHandler<AdapterClickEventArgs> Click;

        public NewPhotoHeaderViewHolder(Context context, View itemView) : base(itemView)
        {
            ItemView.Click += (sender, e) =>
            {
                Click?.Invoke(sender, new AdapterClickEventArgs(AdapterPosition));
            };
        }
    }
}
