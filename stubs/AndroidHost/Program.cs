// The host example's start: reads the settings, launches the app and runs until Ctrl+C or a "stop" line on the console.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Android.Content;
using SyroVia.Comms;

namespace AndroidHost
{
    static class Program
    {
        const string Usage = "AndroidHost [--data <folder>] [--server <activation lookup address>] [--server-pin <base64 SHA-1 of the server certificate>]... [--link <dynamic link>]";

        static int Main(string[] args)
        {
            string dataDirectory = Path.Combine(Path.GetTempPath(), "SyroVia.Android");
            var pins = new List<string>();
            Intent launchIntent = null;

            for (int i = 0; i < args.Length; i++)
            {
                string value = i + 1 < args.Length ? args[i + 1] : null;
                switch (value == null ? null : args[i++])
                {
                    case "--data":
                        dataDirectory = value;
                        break;
                    case "--server":
                        ServerLookup.ServerAddress = value;
                        break;
                    case "--server-pin":
                        pins.Add(value);
                        break;
                    case "--link":
                        // As when the link is tapped: Android opens the app with it.
                        launchIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(value));
                        break;
                    default:
                        Console.Error.WriteLine(Usage);
                        return 2;
                }
            }

            if (pins.Count > 0)
            {
                ServerCertificateValidator.KnownCertificateHashes = pins.ToArray();
            }

            var stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    if (line.Trim() == "stop")
                    {
                        stop.Set();
                    }
                }
            }) { IsBackground = true }.Start();

            AndroidSystem system = AndroidSystem.Start(dataDirectory, launchIntent);
            WaitHandle.WaitAny(new[] { stop.WaitHandle, system.MainThread.Ended.WaitHandle });
            system.Stop();

            return system.MainThread.Crash == null ? 0 : 1;
        }
    }
}
