// Stand-in for Xamarin.Essentials.Launcher: a plain device opens nothing.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Launcher
    {
        public static Task OpenAsync(Uri uri) => Task.CompletedTask;
    }
}
