/*
 * Writes log lines to Android's logcat under one fixed tag and reads them back by dumping logcat.
 * GetLogAsync finds its own lines again by searching each dumped line for that tag.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Util;
using Java.IO;
using Java.Lang;
using SyroVia.Diagnostics;

namespace SyroVia.Droid.Diagnostics
{

    class Logger : ILogger
    {
        const string TAG = "SyroVia";
        public bool CanProvideLog => true;

        public void Log(string message, LogLevel levelToLog, System.Exception ex = null)
        {
            // With no exception the line is the UTC time, a space and the message. With one, " - "
            // and the exception's ToString follow.
            string logLine = $"{DateTime.UtcNow} {message}{(ex == null ? string.Empty : $" - {ex}")}";

            // Fatal goes to logcat's assert (wtf) level. A level outside these five cases writes
            // nothing.
            switch (levelToLog)
            {
                case LogLevel.Debug: Android.Util.Log.Debug(TAG, logLine); break;
                case LogLevel.Info: Android.Util.Log.Info(TAG, logLine); break;
                case LogLevel.Warn: Android.Util.Log.Warn(TAG, logLine); break;
                case LogLevel.Error: Android.Util.Log.Error(TAG, logLine); break;
                case LogLevel.Fatal: Android.Util.Log.Wtf(TAG, logLine); break;
            }
        }

        public Task<IEnumerable<string>> GetLogAsync(int maximumCount)
        {
            var log = new List<string>();
            try
            {
                // logcat -d dumps the current buffer and exits, so the read loop below stops at
                // the end of the dump instead of waiting for new lines.
                Java.Lang.Process logcatProcess = Java.Lang.Runtime.GetRuntime().Exec("logcat -d");
                BufferedReader bufferedReader = new BufferedReader(new InputStreamReader(logcatProcess.InputStream));

                int linesRead = 0;

                string line = "";
                while ((line = bufferedReader.ReadLine()) != null)
                {
                    //https://developer.android.com/studio/command-line/logcat
                    //Silent, 	S 	N/A
                    //Assert, 	A 	wtf
                    //Error, 	E 	Log.e()
                    //Warning, 	W 	Log.w()
                    //Info, 	I 	Log.i()
                    //Debug, 	D 	Log.d()
                    //Verbose, 	V 	Log.v()
                    //Default, 	* 	N/A

                    if (line.Contains(TAG))
                    {
                        // With maximumCount 2, the first three matching lines are kept, then each
                        // later match evicts the oldest, so at most three lines are returned.
                        if (linesRead > maximumCount && log.Count > 0)
                        {
                            log.RemoveAt(0);
                        }

                        linesRead++;
                        log.Add(line);
                    }
                }
            }
            catch (IOException ex)
            {

            }
            // An IOException ends reading and the lines collected so far are returned. All the
            // work runs synchronously before the completed task is handed back.
            return Task.FromResult(log.ToArray() as IEnumerable<string>);
        }
    }
}
