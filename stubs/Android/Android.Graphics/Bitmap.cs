// Stand-in for android.graphics.Bitmap and BitmapFactory without pixels: a bitmap keeps its encoded bytes and its
// width and height, read from the PNG, GIF or JPEG header; data of another kind does not decode (null, as on Android).
using System;
using System.IO;
using System.Threading.Tasks;

namespace Android.Graphics
{
    public sealed class Bitmap : Java.Lang.Object
    {
        internal Bitmap(byte[] data, int width, int height, string mimeType) { Data = data; Width = width; Height = height; MimeType = mimeType; }

        /// <summary>The encoded image the bitmap was decoded from.</summary>
        internal byte[] Data { get; }
        internal string MimeType { get; }
        public int Width { get; }
        public int Height { get; }
        public int RowBytes => Width * 4;
        public int ByteCount => RowBytes * Height;
        public int AllocationByteCount => ByteCount;
        public void Recycle() { }

        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter) => new Bitmap(src.Data, dstWidth, dstHeight, src.MimeType);
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height) => new Bitmap(source.Data, width, height, source.MimeType);

        /// <summary>A part of the bitmap, turned by the matrix's rotation (a quarter turn swaps width and height).</summary>
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
        {
            var quarter = m != null && Math.Abs(Math.Round(m.Rotation / 90)) % 2 == 1;
            return new Bitmap(source.Data, quarter ? height : width, quarter ? width : height, source.MimeType);
        }

        /// <summary>Writes the image; without pixels to re-encode, the encoded bytes are written as they are.</summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            stream.Write(Data, 0, Data.Length);
            return true;
        }

        public sealed class CompressFormat : Java.Lang.Object
        {
            CompressFormat(string name) { Name = name; }
            public string Name { get; }
            public static readonly CompressFormat Jpeg = new CompressFormat("JPEG");
            public static readonly CompressFormat Png = new CompressFormat("PNG");
        }
    }

    public static class BitmapFactory
    {
        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }
            public int InSampleSize { get; set; }
            public int OutWidth { get; set; }
            public int OutHeight { get; set; }
        }

        /// <summary>The size and type an image's header gives, or null.</summary>
        internal static (int Width, int Height, string Mime)? ReadHeader(byte[] d)
        {
            int Be16(int i) => d[i] << 8 | d[i + 1];
            if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
                return (Be16(16) << 16 | Be16(18), Be16(20) << 16 | Be16(22), "image/png");
            if (d.Length >= 10 && d[0] == 'G' && d[1] == 'I' && d[2] == 'F')
                return (d[6] | d[7] << 8, d[8] | d[9] << 8, "image/gif");
            if (d.Length >= 4 && d[0] == 0xFF && d[1] == 0xD8)
            {
                for (int i = 2; i + 9 < d.Length;)
                {
                    if (d[i] != 0xFF) { i++; continue; }
                    int marker = d[i + 1];
                    if (marker == 0xFF || marker == 0x01 || (marker >= 0xD0 && marker <= 0xD9)) { i += 2; continue; }
                    if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                        return (Be16(i + 7), Be16(i + 5), "image/jpeg");
                    i += 2 + Be16(i + 2);
                }
            }
            return null;
        }

        static Bitmap Decode(byte[] data, Options opts)
        {
            var header = data == null ? null : ReadHeader(data);
            if (header == null) return null;
            var sample = Math.Max(1, opts?.InSampleSize ?? 1);
            var (width, height, mime) = header.Value;
            if (opts != null)
            {
                opts.OutWidth = width / sample;
                opts.OutHeight = height / sample;
                if (opts.InJustDecodeBounds) return null;
            }
            return new Bitmap(data, width / sample, height / sample, mime);
        }

        static byte[] Slice(byte[] data, int offset, int length)
        {
            var bytes = new byte[length];
            Array.Copy(data, offset, bytes, 0, length);
            return bytes;
        }

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length) => Decode(Slice(data, offset, length), null);
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts) => Decode(Slice(data, offset, length), opts);
        public static Task<Bitmap> DecodeByteArrayAsync(byte[] data, int offset, int length) => Task.Run(() => DecodeByteArray(data, offset, length));
        public static Bitmap DecodeFile(string pathName) => DecodeFile(pathName, null);
        public static Bitmap DecodeFile(string pathName, Options opts) => File.Exists(pathName) ? Decode(File.ReadAllBytes(pathName), opts) : null;

        public static Bitmap DecodeStream(Stream stream) => DecodeStream(stream, null, null);

        public static Bitmap DecodeStream(Stream stream, Rect outPadding, Options opts)
        {
            var memory = new MemoryStream();
            stream.CopyTo(memory);
            return Decode(memory.ToArray(), opts);
        }

        public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id) => DecodeResource(res, id, null);
        public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id, Options opts) =>
            res.GetDrawable(id) is Drawables.BitmapDrawable d ? Decode(d.Bitmap.Data, opts) : null;
    }
}
