// Stand-in for android.net.Uri: a parsed URI string (file paths included).
using System;
using System.Linq;

namespace Android.Net
{
    public class Uri : Java.Lang.Object, Android.OS.IParcelable
    {
        readonly string _uri;
        readonly System.Uri _parsed;

        Uri(string uri)
        {
            _uri = uri;
            System.Uri.TryCreate(uri, UriKind.Absolute, out _parsed);
        }

        public static Uri Parse(string uriString) => new Uri(uriString);
        public static Uri FromFile(Java.IO.File file) => new Uri(new System.Uri(file.AbsolutePath).AbsoluteUri);

        public string Scheme => _parsed?.Scheme;
        public string Host => _parsed?.Host;
        /// <summary>The path; for a file: Uri or a bare path, the file's path.</summary>
        public string Path => _parsed == null ? _uri : _parsed.IsFile ? _parsed.LocalPath : System.Uri.UnescapeDataString(_parsed.AbsolutePath);
        public string LastPathSegment => Path?.Split('/').LastOrDefault(s => s != "");
        public string Query => _parsed?.Query.TrimStart('?');

        public override string ToString() => _uri;
        public override bool Equals(object o) => o is Uri u && u._uri == _uri;
        public override int GetHashCode() => _uri.GetHashCode();
    }
}
