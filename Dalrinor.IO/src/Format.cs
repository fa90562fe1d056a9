/*
 * Holds the preferred file extension for JPEG images as a constant.
 */
namespace Dalrinor.IO
{
    public static class Format
    {
        public static class Image
        {
            public static class JPEG
            {
                public const string PreferredExtension = ".jpg";
            }
        }
    }
}
