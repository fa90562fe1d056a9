/*
 * Event data for a finished capture: preview bytes, full data bytes and a file name. All three are
 * stored exactly as given and can only be read.
 */
using System;

namespace SyroVia.Media
{
    public class MediaCapturedEventArgs : EventArgs
    {
        private readonly byte[] _preview;
        private readonly byte[] _data;
        private readonly string _filename;

        public MediaCapturedEventArgs(byte[] preview, byte[] data, string filename)
            : base()
        {
            _preview = preview;
            _data = data;
            _filename = filename;
        }

        public byte[] Preview => _preview;

        public byte[] Data => _data;

        public string Filename => _filename;
    }
}
