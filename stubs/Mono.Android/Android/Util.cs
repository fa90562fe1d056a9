// Stand-in for the Android.Util types of Mono.Android: Log writes to the console and keeps the lines for "logcat -d".
using System;
using System.Collections.Generic;
using System.Text;

namespace Android.Util
{
    public static class Log
    {
        const int MaximumLines = 10000;
        static readonly Queue<string> lines = new Queue<string>();

        public static int Debug(string tag, string msg) => Write('D', tag, msg);

        public static int Info(string tag, string msg) => Write('I', tag, msg);

        public static int Warn(string tag, string msg) => Write('W', tag, msg);

        public static int Error(string tag, string msg) => Write('E', tag, msg);

        public static int Wtf(string tag, string msg) => Write('F', tag, msg);

        /// <summary>The lines in logcat's brief form ("D/tag: message"), oldest first.</summary>
        internal static string Dump()
        {
            lock (lines)
            {
                return string.Join("\n", lines);
            }
        }

        static int Write(char priority, string tag, string msg)
        {
            string line = $"{priority}/{tag}: {msg}";
            lock (lines)
            {
                lines.Enqueue(line);
                // Only the newest MaximumLines lines are kept, counted by line; the device's log
                // buffer is bounded by its size in bytes instead.
                if (lines.Count > MaximumLines)
                {
                    lines.Dequeue();
                }
            }

            Console.WriteLine(line);
            return Encoding.UTF8.GetByteCount(line);
        }
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; }

        public int WidthPixels { get; set; }

        public int HeightPixels { get; set; }
    }

    public class SparseIntArray : Java.Lang.Object
    {
        readonly Dictionary<int, int> values = new Dictionary<int, int>();

        public void Append(int key, int value) => values[key] = value;

        public int Get(int key) => values.TryGetValue(key, out var value) ? value : 0;
    }

    public sealed class Size : Java.Lang.Object
    {
        public Size(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }

        public int Height { get; }
    }

    public interface IAttributeSet
    {
    }

    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2,
    }
}
