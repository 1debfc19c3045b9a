// Stand-in for the rest of Android.Content used by the code: ContentResolver, the dialog interface and its click args.
using System;
using System.IO;
using Android.Database;
using Android.Provider;

namespace Android.Content
{
    /// <summary>Opens the content a Uri names: file: Uris and plain paths are files on this machine.</summary>
    public class ContentResolver : Java.Lang.Object
    {
        internal static readonly ContentResolver Instance = new ContentResolver();

        public Stream OpenInputStream(Android.Net.Uri uri) => File.OpenRead(PathOf(uri));

        /// <summary>The file a Uri names: a file path, or a media store image (content://media/.../ID).</summary>
        static string PathOf(Android.Net.Uri uri)
        {
            if (uri.Scheme != "content") return uri.Path;
            if (uri.ToString().StartsWith(MediaStore.Images.Media.ExternalContentUri + "/") && long.TryParse(uri.LastPathSegment, out var id) && MediaStore.Images.PathOf(id) is string path) return path;
            throw new Java.IO.FileNotFoundException("No content provider: " + uri);
        }

        /// <summary>The media store's images (the only content provider on the stand-in device).</summary>
        public ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder) =>
            uri.Equals(MediaStore.Images.Media.ExternalContentUri) ? MediaStore.Images.Query(projection, sortOrder) : null;
    }

    public interface IDialogInterface : Android.Runtime.IJavaObject
    {
        void Cancel();
        void Dismiss();
    }

    public class DialogMultiChoiceClickEventArgs : EventArgs
    {
        public DialogMultiChoiceClickEventArgs(int which, bool isChecked) { Which = which; IsChecked = isChecked; }
        public int Which { get; }
        public bool IsChecked { get; }
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }
}
