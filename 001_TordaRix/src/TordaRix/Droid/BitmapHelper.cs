using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Net;
using Android.Util;
using Android.Widget;
using Java.IO;
using TordaRix.Droid.UI;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace TordaRix.Droid
{
    public static class BitmapHelper
    {
        /// <summary>
        /// The tag.
        /// </summary>
        private static readonly string TAG = "X:" + typeof(BitmapHelper).Name;

        /// <summary>
        /// The mutex.
        /// </summary>
        private static SemaphoreSlim Mutex = new SemaphoreSlim(2);

        /// <summary>
        /// ImagView used as key , url used to fetch the image as value
        /// </summary>
        private static IDictionary<ImageView, OperationContent> _currentOperations = new Dictionary<ImageView, OperationContent>();

        /// <summary>
        /// Gets the bitmap from URL async.
        /// </summary>
        /// <returns>The bitmap from URL async.</returns>
        /// <param name="imageUrl">Image URL.</param>
        /// <param name="ct">Ct.</param>
        private static async Task<Bitmap> GetBitmapFromUrlAsync(string imageUrl, CancellationToken ct)
        {
            Bitmap bitmap = null;
            if (imageUrl.IsNotWhitespace())
            {
                var image = await ResourceDownloader.GetCachedImageAsync(new CachedImageArguments(imageUrl), ct);
                ct.ThrowIfCancellationRequested();

                bitmap = await BitmapFactory.DecodeByteArrayAsync(image.Data, 0, image.Data.Length);
            }

            return bitmap;
        }

        /// <summary>
        /// Gets the bitmap from URL.
        /// </summary>
        /// <returns>The bitmap from URL.</returns>
        /// <param name="imageUrl">Image URL.</param>
        /// <param name="ct">Ct.</param>
        public static Bitmap GetBitmapFromUrl(string imageUrl, CancellationToken ct)
        {
            Bitmap bitmap = null;
            if (imageUrl.IsNotWhitespace())
            {
                var image = ResourceDownloader.GetCachedImage(new CachedImageArguments(imageUrl));
                ct.ThrowIfCancellationRequested();

                bitmap = BitmapFactory.DecodeByteArray(image.Data, 0, image.Data.Length);
            }

            return bitmap;
        }

        /// <summary>
        /// Sets the image URL async.
        /// </summary>
        /// <returns>The image URL async.</returns>
        /// <param name="view">View.</param>
        /// <param name="imageUrl">Image URL.</param>
        public static Task<bool> SetImageUrlAsync(this ImageView view, string imageUrl)
        {
            return SetImageUrlAsync(view, null, imageUrl);
        }

        /// <summary>
        /// Sets the image URL async.
        /// </summary>
        /// <returns>The image URL async.</returns>
        /// <param name="view">View.</param>
        /// <param name="imageUrl">Image URL.</param>
        /// <param name="placeholderId">Default place holder while downloading image</param>
        public static Task<bool> SetImageUrlAsync(this ImageView view, Context context, int placeholderId, string imageUrl)
        {
            return view.SetImageUrlAsync(context.Resources.GetDrawableCompat(placeholderId, context.Theme), imageUrl);
        }

        /// <summary>
        /// Sets the image URL async.
        /// </summary>
        /// <returns>The image URL async.</returns>
        /// <param name="view">View.</param>
        /// <param name="imageUrl">Image URL.</param>
        public static async Task<bool> SetImageUrlAsync(this ImageView view, Drawable placeholder, string imageUrl)
        {
            if (view == null)
            {
                throw new ArgumentNullException(nameof(view));
            }

            if (placeholder != null)
            {
                view.SetImageDrawable(placeholder);
            }
            else
            {
                view.SetImageBitmap(null);
            }

            if (string.IsNullOrWhiteSpace(imageUrl))
            {
                return false;
            }

            var result = false;
            var cts = new CancellationTokenSource();
            view.AddOperation(imageUrl, cts);
            try
            {
                await Mutex.WaitAsync();
                var bitmap = await Task.Run(() =>
                {
                    Bitmap downloadedImage;
                    try
                    {
                        downloadedImage = BitmapHelper.GetBitmapFromUrl(imageUrl, cts.Token);
                    }
                    catch (HttpRequestException e)
                    {
                        //Just to stop https exception break
                        cts.Token.ThrowIfCancellationRequested();

                        Log.Error(BitmapHelper.TAG, "Error while getting the photo : {0}", e);
                        downloadedImage = null;
                    }

                    return downloadedImage;
                });

                cts.Token.ThrowIfCancellationRequested();

                var currentOp = view.GetCurrentOperation();
                if (bitmap != null && currentOp != null && currentOp.Equals(imageUrl))
                {
                    view.SetImageBitmap(bitmap);
                    result = true;
                }
            }
            catch (OperationCanceledException tcex)
            {
                Log.Warn(TAG, "Photo Download cancelled because of a new image for this imageview : {0}", tcex);
            }
            catch (Exception ex)
            {
                Log.Error(TAG, "Error while getting the photo : {0}", ex);
            }
            finally
            {
                // a newer call for this view has put its own operation in place of this one: leave it
                if (_currentOperations.TryGetValue(view, out var currentContent) && currentContent.Cts == cts)
                {
                    view.RemoveCurrentOperation();
                }
                Mutex.Release();
            }

            return result;
        }

        /// <summary>
        /// Sets the image URL async.
        /// </summary>
        /// <returns>The image URL async.</returns>
        /// <param name="view">View.</param>
        /// <param name="context">Context.</param>
        /// <param name="placeholderId">Placeholder identifier.</param>
        /// <param name="placeholderTintId">Placeholder tint identifier.</param>
        /// <param name="imageUrl">Image URL.</param>
        public static async Task SetImageUrlAsync(this TintImageView view, Context context, int placeholderId, int placeholderTintId, string imageUrl)
        {
            view.SetDrawableTintList(placeholderTintId);

            bool isContentLoaded = await view.SetImageUrlAsync(context.Resources.GetDrawableCompat(placeholderId, context.Theme), imageUrl);
            if (isContentLoaded)
            {
                view.DrawableTintList = null;
            }
            else
            {
                // Image not loaded so retint the placeholder.
                view.SetDrawableTintList(placeholderTintId);
            }
        }

        /// <summary>
        /// Sets the image URL async.
        /// </summary>
        /// <returns>The image URL async.</returns>
        /// <param name="view">View.</param>
        /// <param name="context">Context.</param>
        /// <param name="placeholderId">Placeholder identifier.</param>
        /// <param name="placeholderTintId">Placeholder tint identifier.</param>
        /// <param name="imageUrl">Image URL.</param>
        public static async Task SetImageUrlAsync(this TintCircleImageView view, Context context, int placeholderId, int placeholderTintId, string imageUrl)
        {
            view.SetDrawableTintList(placeholderTintId);

            bool isContentLoaded = await view.SetImageUrlAsync(context.Resources.GetDrawableCompat(placeholderId, context.Theme), imageUrl);
            if (isContentLoaded)
            {
                view.DrawableTintList = null;
            }
            else
            {
                // Image not loaded so retint the placeholder.
                view.SetDrawableTintList(placeholderTintId);
            }
        }

        /// <summary>
        /// Removes the current operation.
        /// </summary>
        /// <param name="imageView">Image view.</param>
        private static void RemoveCurrentOperation(this ImageView imageView)
        {
            if (imageView != null && _currentOperations.ContainsKey(imageView))
            {
                OperationContent content = null;
                _currentOperations.TryGetValue(imageView, out content);
                if ((content != null) && (!content.Cts.IsCancellationRequested))
                {
                    content.Cts.Cancel();
                }

                _currentOperations.Remove(imageView);
            }
        }

        /// <summary>
        /// Adds the operation.
        /// </summary>
        /// <param name="imageView">Image view.</param>
        /// <param name="imageUrl">Image URL.</param>
        /// <param name="cts">Cts.</param>
        private static void AddOperation(this ImageView imageView, string imageUrl, CancellationTokenSource cts)
        {
            if (imageView != null && imageUrl.IsNotEmpty())
            {
                imageView.RemoveCurrentOperation();
                var content = new OperationContent
                {
                    Url = imageUrl,
                    Cts = cts
                };
                _currentOperations.Add(imageView, content);
            }
        }

        /// <summary>
        /// Gets the current operation.
        /// </summary>
        /// <returns>The current operation.</returns>
        /// <param name="imageView">Image view.</param>
        private static string GetCurrentOperation(this ImageView imageView)
        {
            OperationContent content = null;
            if (_currentOperations.IsNotEmpty())
                _currentOperations.TryGetValue(imageView, out content);
            return content?.Url;
        }

        public static byte[] ReadFully(this Java.IO.InputStream input)
        {
            byte[] buffer = new byte[8192];
            int bytesRead;
            var output = new ByteArrayOutputStream();
            while ((bytesRead = input.Read(buffer)) != -1)
            {
                output.Write(buffer, 0, bytesRead);
            }
            return output.ToByteArray();
        }

        private class OperationContent
        {
            public string Url;
            public CancellationTokenSource Cts;
        }

        // Bitmap is being disposed at a higher level than here
        public static Bitmap LoadAndResizeBitmap(this string fileName, int width, int height)
        {
            // First we get the the dimensions of the file on disk
            BitmapFactory.Options options = new BitmapFactory.Options { InJustDecodeBounds = true };
            BitmapFactory.DecodeFile(fileName, options);

            // Next we calculate the ratio that we need to resize the image by
            // in order to fit the requested dimensions.
            int outHeight = options.OutHeight;
            int outWidth = options.OutWidth;
            int inSampleSize = 1;

            if (outHeight > height || outWidth > width)
            {
                inSampleSize = outWidth > outHeight
                    ? outHeight / height
                    : outWidth / width;
            }

            // Now we will load the image and have BitmapFactory resize it for us.
            options.InSampleSize = inSampleSize;
            options.InJustDecodeBounds = false;
            return BitmapFactory.DecodeFile(fileName, options);
        }

        public static Bitmap LoadAndResizeBitmap(this Android.Net.Uri uri, Context context, int width, int height)
        {
            // First we get the the dimensions of the file on disk
            BitmapFactory.Options options = new BitmapFactory.Options { InJustDecodeBounds = true };
            using (var stream = context.ContentResolver.OpenInputStream(uri))
            {
                BitmapFactory.DecodeStream(stream, null, options);
            }

            // Next we calculate the ratio that we need to resize the image by
            // in order to fit the requested dimensions.
            int outHeight = options.OutHeight;
            int outWidth = options.OutWidth;
            int inSampleSize = 1;

            if (outHeight > height || outWidth > width)
            {
                inSampleSize = outWidth > outHeight
                    ? outHeight / height
                    : outWidth / width;
            }

            // Now we will load the image and have BitmapFactory resize it for us.
            options.InSampleSize = inSampleSize;
            options.InJustDecodeBounds = false;
            Bitmap resizedBitmap;
            using (var stream = context.ContentResolver.OpenInputStream(uri))
            {
                resizedBitmap = BitmapFactory.DecodeStream(stream, null, options);
            }

            return resizedBitmap;
        }

    }
}
