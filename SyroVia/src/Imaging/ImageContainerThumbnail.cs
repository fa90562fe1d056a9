using System;
using System.IO;
using SyroVia;
using Xamarin.Forms;
using FFImageLoading.Svg.Forms;

namespace SyroVia.Imaging
{
	/// <summary>
	/// Thumbnail whose image source is built lazily each time ThumbnailLoad is called, so the
	/// underlying stream is opened only when the image is shown.
	/// </summary>
	public class ImageContainerThumbnail
	{
		public ImageContainerThumbnail(Func<Stream> thumbnailLoad, Boolean isSvg) {
			if (isSvg)
				ThumbnailLoad = () => SvgImageSource.FromStream(thumbnailLoad);
			else
				ThumbnailLoad = () => ImageSource.FromStream(thumbnailLoad);
			IsSvg = isSvg;
		}

		private ImageContainerThumbnail(ImageSource imageSource, Boolean isSvg) {
			ThumbnailLoad = () => imageSource;
			IsSvg = isSvg;
		}

		public Func<ImageSource> ThumbnailLoad { get; }

		public bool IsSvg { get; }

		internal static ImageContainerThumbnail GetDefaultThumbnailForExtension(string fileExtension) {
			string lowercaseExtension = fileExtension.ToLowerInvariant();
			// Extensions are matched by their FNV-1a hash of the lowercased text, so the case
			// labels must be hashes of lowercase extensions including the dot.
			System.UInt32 hashedExtension = ComputeExtensionHash(lowercaseExtension);
#if DOCUMENT_ICONS_OF_ANOTHER_APP_VERSION // the document icons (Properties.Resources) are not part of this source
			switch (hashedExtension) {
				case 1680899145U: // ".pdf"
				case 71852739U: // ".txt"
				case 2651941483U: // ".csv"
				case 1861662575U:
					return new ImageContainerThumbnail(() => new MemoryStream(Properties.Resources.WordDocIcon), true);
				case 592705037U:
				case 2194571213U:
					return new ImageContainerThumbnail(() => new MemoryStream(Properties.Resources.PhotoDocIcon), true);
				case 475261704U:
				case 3498925813U:
				case 4140996953U:
				case 1605963464U:
				case 3767956097U:
					return new ImageContainerThumbnail(() => new MemoryStream(Properties.Resources.ExcelIcon), true);
			}
#endif
			// Any extension without a matching hash falls back to the bundled PNG, which is not
			// SVG.
			return new ImageContainerThumbnail(ImageSource.FromResource("SyroVia.UIResources.Icons.UnknownIcon.png"), false);
		}

		private static uint ComputeExtensionHash(string text) {
			// 32-bit FNV-1a offset basis and prime; uint arithmetic wraps on overflow, which the
			// hash relies on.
			uint hash = 2166136261U;
			foreach (char c in text)
				hash = (hash ^ c) * 16777619U;
			return hash;
		}
	}
}
