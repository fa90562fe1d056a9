// Stand-in for Xamarin.Essentials.SecureStorage: each value is kept in its own file under Platform.DataDirectory.
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class SecureStorage
    {
        private static readonly object Sync = new object();

        public static Task<string> GetAsync(string key)
        {
            lock (Sync)
            {
                var path = GetPath(key);
                return Task.FromResult(File.Exists(path) ? File.ReadAllText(path) : null);
            }
        }

        public static Task SetAsync(string key, string value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            lock (Sync)
            {
                var path = GetPath(key);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, value);
            }

            return Task.CompletedTask;
        }

        public static bool Remove(string key)
        {
            lock (Sync)
            {
                var path = GetPath(key);
                if (!File.Exists(path))
                {
                    return false;
                }

                File.Delete(path);
                return true;
            }
        }

        public static void RemoveAll()
        {
            lock (Sync)
            {
                var folder = Path.Combine(Platform.DataDirectory, "SecureStorage");
                if (Directory.Exists(folder))
                {
                    Directory.Delete(folder, true);
                }
            }
        }

        private static string GetPath(string key)
        {
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }

            return Path.Combine(Platform.DataDirectory, "SecureStorage", Convert.ToHexString(Encoding.UTF8.GetBytes(key)));
        }
    }
}
