// Stand-in for Plugin.Media.Abstractions.MediaFile: a picked or taken file and a way to read it.
using System;
using System.IO;

namespace Plugin.Media.Abstractions
{
    public class MediaFile : IDisposable
    {
        readonly Func<Stream> _streamGetter;

        public MediaFile(string path, Func<Stream> streamGetter)
        {
            Path = path;
            _streamGetter = streamGetter;
        }

        public string Path { get; }

        public string AlbumPath { get; }

        public Stream GetStream() => _streamGetter();

        /// <summary>
        /// The file is kept as it was picked, so no rotation is applied.
        /// </summary>
        public Stream GetStreamWithImageRotatedForExternalStorage() => _streamGetter();

        public void Dispose()
        {
        }
    }
}
