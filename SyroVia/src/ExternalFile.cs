using System;
using System.IO;
using Xamarin.Essentials;
using Dalrinor;
using Dalrinor.Protobuf;

namespace SyroVia
{
    /// <summary>
    /// Private class for holding information about files which are to be uploaded externally.
    /// </summary>
    internal class ExternalFile : IDisposable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExternalFile"/> class.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <param name="stream">The stream.</param>
        public ExternalFile(string filename, Stream stream)
        {
            // The stream is kept as given, with no copy or seek; its position and lifetime belong
            // to this object from here on.
            Filename = filename;
            Stream = stream;
        }

        /// <summary>
        /// Gets the filename of this file.
        /// </summary>
        /// <value>The filename.</value>
        public string Filename { get; }

        /// <summary>
        /// Gets the content stream of this file.
        /// </summary>
        /// <value>The content stream.</value>
        public Stream Stream { get; }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Disposing releases the stream, so the stream must not be used after the file is
            // disposed. A null stream is tolerated.
            Stream?.Dispose();
        }
    }
}
