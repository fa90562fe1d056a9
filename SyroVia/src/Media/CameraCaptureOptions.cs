/*
 * Immutable set of camera settings (flash mode, image size limit and metadata) passed to a photo
 * capture. Values are stored exactly as given, with no checks, and the metadata collection is kept
 * by reference rather than copied.
 */
using System.Collections.Generic;
using SyroVia.FormControls.Media;

namespace SyroVia.Media
{
    public class CameraCaptureOptions
    {
        private readonly AllowedFlashMode _flashMode;
        private readonly int _imageSizeLimit;
        private readonly ICollection<MetadataItem> _metadata;

        public CameraCaptureOptions(AllowedFlashMode flashMode, int imageSizeLimit, ICollection<MetadataItem> metadata)
        {
            _flashMode = flashMode;
            _imageSizeLimit = imageSizeLimit;
            _metadata = metadata;
        }

        public AllowedFlashMode FlashMode => _flashMode;

        public int ImageSizeLimit => _imageSizeLimit;

        public ICollection<MetadataItem> Metadata => _metadata;
    }
}
