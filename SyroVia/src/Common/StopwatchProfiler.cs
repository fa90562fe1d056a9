/*
 * Measures time from construction until Dispose, which makes it fit a using block. Print records
 * the elapsed milliseconds at a checkpoint unless timings are suppressed.
 */
using System;
using System.Diagnostics;
namespace SyroVia.Common
{
    internal class StopwatchProfiler : IDisposable
    {
        private readonly string _text;
        private readonly bool _suppressProfilerTimings;
        private readonly Stopwatch _stopwatch;
        private long _lastMilliseconds;

        public StopwatchProfiler(string text,
                                 bool suppressProfilerTimings = false)
        {
            _text = text;
            _suppressProfilerTimings = suppressProfilerTimings;
            _stopwatch = new Stopwatch();
            _stopwatch.Start();
        }

        internal TimeSpan Elapsed
        {
            // Keeps advancing until Dispose stops the stopwatch, then stays fixed.
            get { return _stopwatch.Elapsed; }
        }

        public void Print(string message)
        {
            if(_suppressProfilerTimings)
                return;

            var elapsedMilliseconds = _stopwatch.ElapsedMilliseconds;
            _lastMilliseconds = elapsedMilliseconds;
        }

        public void Dispose()
        {
            _stopwatch.Stop();
        }

        private string GetIDText()
        {
            // Yields the text prefixed with " - " when HasContent holds for it, and an empty
            // string otherwise.
            return _text.HasContent() ? " - " + _text : string.Empty;
        }
    }
}
