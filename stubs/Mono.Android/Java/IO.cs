// Stand-in for the Java.IO types of Mono.Android: files are .NET paths and readers read .NET streams.
using System.IO;

namespace Java.IO
{
    public class IOException : Java.Lang.Exception
    {
        public IOException(string message) : base(message)
        {
        }
    }

    public class File : Java.Lang.Object
    {
        public File(string pathname)
        {
            Path = pathname;
        }

        public string Path { get; }

        public override string ToString() => Path;
    }

    public class Reader : Java.Lang.Object
    {
        internal TextReader reader;
    }

    public class InputStreamReader : Reader
    {
        public InputStreamReader(Stream @in)
        {
            reader = new StreamReader(@in);
        }
    }

    public class BufferedReader : Reader
    {
        public BufferedReader(Reader @in)
        {
            // The wrapped reader's TextReader is shared rather than buffered again, so reads
            // through either object advance the same position.
            reader = @in.reader;
        }

        public string ReadLine() => reader.ReadLine();
    }
}
