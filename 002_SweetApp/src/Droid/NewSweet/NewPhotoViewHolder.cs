/*
 * Shows one photo in the list as a MediaStore micro thumbnail and reports taps with the photo's
 * file path. Bind loads a new thumbnail only when the image id changes.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Provider;
using Android.Support.V7.Widget;
using Android.Views;
using Refractored.Controls;
using TordaRix.Droid;
using TordaRix.Droid.UI;

namespace SweetApp.Droid.NewSweet
{
    public class NewPhotoViewHolder : RecyclerView.ViewHolder
    {
        public EventHandler<AdapterItemClickEventArgs<string>> Click;

        private TintImageView _imageView;

        /// <summary>
        /// Id of the image now shown; Bind compares against it to skip reloading.
        /// </summary>
        public int ImageId { get; set; }

        public string Path { get; set; }

        public Context Context { get; set; }

        public NewPhotoViewHolder(Context context, View itemView) : base(itemView)
        {
            Context = context;

            _imageView = itemView.FindViewById<TintImageView>(Resource.Id.newphoto_fragment_imageview);

            ItemView.Click += (sender, e) =>
            {
                // Sends the stored Path, so listeners get the file of the image last bound here.
                Click?.Invoke(sender, new AdapterItemClickEventArgs<string>(AdapterPosition, Path));
            };
        }

        public void Bind(int imageId, string path)
        {
            // A rebind with the same id keeps the current thumbnail instead of querying MediaStore
            // again.
            if (imageId != ImageId)
            {
                ImageId = imageId;
                Path = path;

                // Fetches the micro thumbnail from MediaStore through the content resolver on the
                // calling thread.
                var thumbnail = MediaStore.Images.Thumbnails.GetThumbnail(Context.ContentResolver, imageId, ThumbnailKind.MicroKind, null);
                _imageView.SetImageBitmap(thumbnail);
            }
        }
    }
}
