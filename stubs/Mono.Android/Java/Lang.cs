// Stand-in for the Java.Lang types of Mono.Android: plain .NET objects with no Java VM behind them.
using System;
using System.Diagnostics;
using System.IO;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        /// <summary>There is no Java peer, so every object reports a live handle of its own.</summary>
        public IntPtr Handle => new IntPtr(1);

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    public class Throwable : System.Exception
    {
        public Throwable()
        {
        }

        public Throwable(string message) : base(message)
        {
        }
    }

    public class Exception : Throwable
    {
        public Exception()
        {
        }

        public Exception(string message) : base(message)
        {
        }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException(string message) : base(message)
        {
        }
    }

    public sealed class Integer : Object
    {
        public static string ToString(int i) => i.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    public sealed class Long : Object
    {
        public static int Signum(long i) => Math.Sign(i);
    }

    public class Process : Object
    {
        internal Process(Stream inputStream)
        {
            InputStream = inputStream;
        }

        public Stream InputStream { get; }
    }

    /// <summary>
    /// Runs no programs. "logcat" dumps the lines Android.Util.Log has written; any other command
    /// is not found, as on a device without it.
    /// </summary>
    public class Runtime : Object
    {
        static readonly Runtime runtime = new Runtime();

        public static Runtime GetRuntime() => runtime;

        public Process Exec(string command)
        {
            if (command.Split(' ')[0] != "logcat")
            {
                throw new Java.IO.IOException($"Cannot run program \"{command}\": error=2, No such file or directory");
            }

            return new Process(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(Android.Util.Log.Dump())));
        }
    }
}
