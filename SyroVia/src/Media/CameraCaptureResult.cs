/*
 * Holds what a camera capture returns: the captured bytes, a file name and metadata, all stored as
 * passed and read-only afterwards. Implementing IDialogResult lets it serve as the result type the
 * camera-page navigation call awaits.
 */
using System.Collections.Generic;
using SyroVia.FormControls.Media;
using SyroVia.ViewModels;

namespace SyroVia.Media
{
    public class CameraCaptureResult : IDialogResult
    {
        private readonly byte[] _data;
        private readonly string _filename;
        private readonly ICollection<MetadataItem> _metadata;

        public CameraCaptureResult(
            byte[] data,
            string filename, 
            ICollection<MetadataItem> metadata)
        {
            _data = data;
            _filename = filename;
            _metadata = metadata;
        }

        public byte[] Data => _data;

        public string Filename => _filename;

        public ICollection<MetadataItem> Metadata => _metadata;
    }
}
