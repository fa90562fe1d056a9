// Stand-in for the Android.Provider and Android.Net types of Mono.Android.
using System;
using System.IO;
using Android.Content;

namespace Android.Provider
{
    public static class Settings
    {
        public static class Secure
        {
            public const string AndroidId = "android_id";
            static readonly object idLock = new object();

            /// <summary>
            /// The Android id is made once, 64 random bits in hex as on a device, and kept in the data
            /// directory. No other setting is held.
            /// </summary>
            public static string GetString(ContentResolver resolver, string name)
            {
                if (name != AndroidId)
                {
                    return null;
                }

                lock (idLock)
                {
                    string path = System.IO.Path.Combine(Android.OS.Environment.DataDirectory.Path, "android_id");
                    if (!File.Exists(path))
                    {
                        File.WriteAllText(path, Convert.ToHexString(System.Security.Cryptography.RandomNumberGenerator.GetBytes(8)).ToLowerInvariant());
                    }

                    return File.ReadAllText(path);
                }
            }
        }
    }
}

namespace Android.Net
{
    public sealed class Uri : Java.Lang.Object
    {
        readonly string uriString;

        Uri(string uriString)
        {
            this.uriString = uriString;
        }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public override string ToString() => uriString;
    }
}
