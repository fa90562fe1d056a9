/*
 * Fans each call out over every injected extractor. Clear and RegisterExtractionTarget reach all
 * of them, while Extract reaches only those whose CanExtract accepts the item, so one item can
 * feed several extractors.
 */
using System.Collections.Generic;
using System.Linq;
using SyroVia.DocumentProcessing;

namespace SyroVia.FormControls.Media
{
    internal class MediaItemExtractionController : IMediaItemExtractionController
    {
        private readonly IEnumerable<IMediaItemExtractor> _extractors;

        public MediaItemExtractionController(IEnumerable<IMediaItemExtractor> extractors)
        {
            _extractors = extractors;
        }

        public void Clear()
        {
            foreach (var extractor in _extractors)
            {
                extractor.Clear();
            }
        }

        public void Extract(MediaItem mediaItem)
        {
            // ToArray runs CanExtract on every extractor before any Extract runs, so one
            // extractor's work cannot change which others are picked for this item.
            foreach (var extractor in _extractors.Where(e => e.CanExtract(mediaItem)).ToArray())
            {
                extractor.Extract(mediaItem);
            }
        }

        public void RegisterExtractionTarget(string key, IExtractionTarget target)
        {
            foreach (var extractor in _extractors)
            {
                extractor.RegisterExtractionTarget(key, target);
            }
        }
    }
}
