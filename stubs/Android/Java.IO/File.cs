// Stand-in for java.io.File and the Java streams the code uses (Mono.Android), over System.IO.
using System.IO;

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path) { Path = path; }
        public File(File parent, string child) : this(System.IO.Path.Combine(parent.Path, child)) { }
        public File(string parent, string child) : this(System.IO.Path.Combine(parent, child)) { }

        public string Path { get; }
        public string AbsolutePath => System.IO.Path.GetFullPath(Path);
        public string Name => System.IO.Path.GetFileName(Path);
        public long Length() => System.IO.File.Exists(Path) ? new FileInfo(Path).Length : 0;
        public bool Exists() => System.IO.File.Exists(Path) || Directory.Exists(Path);

        public bool Mkdirs()
        {
            if (Exists()) return false;
            Directory.CreateDirectory(Path);
            return true;
        }

        public bool Delete()
        {
            // A directory that still holds entries makes Directory.Delete throw IOException here,
            // whereas Java's delete returns false.
            if (System.IO.File.Exists(Path)) System.IO.File.Delete(Path);
            else if (Directory.Exists(Path)) Directory.Delete(Path);
            else return false;
            return true;
        }

        public override string ToString() => Path;
    }

    public class IOException : Java.Lang.Exception
    {
        public IOException() { }
        public IOException(string message) : base(message) { }
    }

    public class InputStream : Java.Lang.Object
    {
        readonly Stream _stream;
        public InputStream(Stream stream) { _stream = stream; }
        public int Read(byte[] buffer)
        {
            // A zero-length buffer gives -1 here, whereas Java's read(byte[]) returns 0 for it.
            var read = _stream.Read(buffer, 0, buffer.Length);
            return read == 0 ? -1 : read;
        }
        public void Close() { _stream.Dispose(); }
    }

    public class ByteArrayOutputStream : Java.Lang.Object
    {
        readonly MemoryStream _stream = new MemoryStream();
        public void Write(byte[] buffer, int offset, int count) { _stream.Write(buffer, offset, count); }
        public byte[] ToByteArray() => _stream.ToArray();
        public int Size() => (int)_stream.Length;
    }
}

namespace Java.IO
{
    public class FileNotFoundException : IOException
    {
        public FileNotFoundException(string message) : base(message) { }
    }
}
