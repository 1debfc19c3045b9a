// Stand-in for android.provider.MediaStore: the device's pictures are the image files in its Pictures folder and its subfolders
// (Environment.GetExternalStoragePublicDirectory(DirectoryPictures)); an image's id is its place in path order, from 1.
using System;
using System.IO;
using System.Linq;
using Android.Content;
using Android.Database;
using Android.Graphics;

namespace Android.Provider
{
    public static class MediaStore
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
        public const string ExtraOutput = "output";

        public static class Images
        {
            internal static string[] Files()
            {
                var dir = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures).Path;
                return Directory.GetFiles(dir, "*", SearchOption.AllDirectories).Where(f => new[] { ".jpg", ".jpeg", ".png", ".gif" }.Contains(System.IO.Path.GetExtension(f).ToLowerInvariant()))
                    .OrderBy(f => f, StringComparer.Ordinal).ToArray();
            }

            /// <summary>The images' rows (_id, _data, datetaken), ordered by a "COLUMN [DESC] [LIMIT n]" sort order.</summary>
            internal static ICursor Query(string[] projection, string sortOrder)
            {
                var files = Files();
                var rows = files.Select((f, i) => new object[] { i + 1, f, new DateTimeOffset(File.GetLastWriteTimeUtc(f)).ToUnixTimeMilliseconds() });
                var words = (sortOrder ?? ImageColumns.Id).Split(' ', StringSplitOptions.RemoveEmptyEntries);
                // Only "COLUMN [DESC] [LIMIT n]" is parsed here, and a column name that is not one
                // of the three sorts by _id. Android's provider hands the sort order to SQLite,
                // which rejects an unknown column.
                var column = Array.IndexOf(new[] { ImageColumns.Id, ImageColumns.Data, ImageColumns.DateTaken }, words[0]);
                rows = words.Contains("DESC") ? rows.OrderByDescending(r => r[Math.Max(column, 0)]) : rows.OrderBy(r => r[Math.Max(column, 0)]);
                var limit = Array.IndexOf(words, "LIMIT");
                if (limit >= 0) rows = rows.Take(int.Parse(words[limit + 1]));
                var names = projection ?? new[] { ImageColumns.Id, ImageColumns.Data, ImageColumns.DateTaken };
                var cursor = new MatrixCursor(names);
                foreach (var row in rows) cursor.AddRow(names.Select(n => row[Array.IndexOf(new[] { ImageColumns.Id, ImageColumns.Data, ImageColumns.DateTaken }, n)]).ToArray());
                return cursor;
            }

            internal static string PathOf(long id) { var files = Files(); return id >= 1 && id <= files.Length ? files[id - 1] : null; }

            public static class Media
            {
                public static readonly Android.Net.Uri ExternalContentUri = Android.Net.Uri.Parse("content://media/external/images/media");
            }

            public static class ImageColumns
            {
                public const string Id = "_id";
                public const string Data = "_data";
                public const string DateTaken = "datetaken";
            }

            public static class Thumbnails
            {
                /// <summary>
                /// The ContentResolver argument is ignored, and the image file is decoded and
                /// scaled on every call. Android's version goes through the resolver to the media
                /// provider's thumbnails.
                /// </summary>
                public static Bitmap GetThumbnail(ContentResolver cr, long origId, ThumbnailKind kind, BitmapFactory.Options options)
                {
                    var path = PathOf(origId);
                    var image = path == null ? null : BitmapFactory.DecodeFile(path, options);
                    if (image == null) return null;
                    var size = kind == ThumbnailKind.MicroKind ? 96 : 512;
                    var scale = Math.Min(1f, (float)size / Math.Max(image.Width, image.Height));
                    return Bitmap.CreateScaledBitmap(image, (int)(image.Width * scale), (int)(image.Height * scale), true);
                }
            }
        }
    }

    public enum ThumbnailKind { MiniKind = 1, FullScreenKind = 2, MicroKind = 3 }
}
