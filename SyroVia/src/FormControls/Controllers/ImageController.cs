/*
 * Turns a binding value into an image load and returns the value to report back. Numbers, and
 * strings that parse as an int, pick a 1-based entry from the comma-separated URI list given at
 * construction. Other strings are loaded directly as a URI, and anything else loads null.
 */
using System;
using SyroVia.Imaging;

namespace SyroVia.FormControls.Controllers
{
    internal class ImageController
    {
        private readonly IImageLoader _loader;
        private readonly string[] _imageUris;
        private readonly IImageContainer _imageView;

        internal ImageController(IImageLoader loader, string imageUris, IImageContainer imageUriContainer)
        {
            _loader = loader;
            // Entries are not trimmed: for "a.png,b.png", index 2 gives "b.png", but "a.png,
            // b.png" would give " b.png".
            _imageUris = imageUris.Split(',');
            _imageView = imageUriContainer;
        }

        internal object LoadImage(object bindingValue)
        {
            switch (bindingValue)
            {
                case int i:
                    return LoadImage(i);
                case long l:
                    return LoadImage((int)l);
                case decimal d:
                    // Convert.ToInt32 rounds to the nearest integer, with halves going to the even
                    // value: 1.5 becomes 2, and 2.5 also becomes 2.
                    return LoadImage(Convert.ToInt32(d));
                case float f:
                    return LoadImage(Convert.ToInt32(f));
                case double d:
                    return LoadImage(Convert.ToInt32(d));
                case string s when int.TryParse(s, out var i):
                    return LoadImage(i);
                case string s:
                    {
                        _loader.LoadImagesAsync(s, _imageView);
                        return s;
                    }
                default:
                    _loader.LoadImagesAsync(null, _imageView);
                    return null;

            }
        }

        private object LoadImage(int index)
        {
            if (_imageUris is null)
                return null;

            string imageUri = null;
            // An index of 0 or less, or one past the list length, loads null and returns null
            // instead of the index.
            if (index > 0 && index <= _imageUris.Length)
            {
                imageUri = _imageUris[index - 1];
            }
            _loader.LoadImagesAsync(imageUri, _imageView);
            return (imageUri is null) ? null : index;
        }
    }
}
