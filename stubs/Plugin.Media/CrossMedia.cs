// Stand-in for Plugin.Media.CrossMedia: there is no camera; picking returns the file named by PickedFilePath.
using Plugin.Media.Abstractions;

namespace Plugin.Media
{
    public static class CrossMedia
    {
        /// <summary>
        /// The file the next photo or video pick returns, as a test or the user names it; null
        /// makes a pick come back cancelled.
        /// </summary>
        public static string PickedFilePath { get; set; }

        public static IMedia Current { get; } = new MediaImplementation();
    }
}
