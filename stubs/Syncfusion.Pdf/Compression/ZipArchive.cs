// Stand-in for Syncfusion's PDF library: the Syncfusion.Compression.Zip archive reader it ships, over System.IO.Compression.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Syncfusion.Compression.Zip
{
    public class ZipArchive : IDisposable
    {
        private readonly System.IO.Compression.ZipArchive _archive;

        public ZipArchive(Stream stream, ZipArchiveMode mode)
        {
            _archive = new System.IO.Compression.ZipArchive(stream, System.IO.Compression.ZipArchiveMode.Read, true);
            Items = _archive.Entries.Select(e => new ZipArchiveItem(e)).ToList();
        }

        public IList<ZipArchiveItem> Items { get; }

        public void Dispose()
        {
            _archive.Dispose();
        }
    }

    public class ZipArchiveItem
    {
        private readonly System.IO.Compression.ZipArchiveEntry _entry;

        internal ZipArchiveItem(System.IO.Compression.ZipArchiveEntry entry)
        {
            _entry = entry;
        }

        public string Name => _entry.FullName;

        public byte[] GetUncompressedBytes()
        {
            using (var data = _entry.Open())
            using (var bytes = new MemoryStream())
            {
                data.CopyTo(bytes);
                return bytes.ToArray();
            }
        }
    }

    public enum ZipArchiveMode
    {
        Read
    }
}
