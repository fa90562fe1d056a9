/*
 * Reads a stream from its current position to the end into a new byte array.
 */
using System.IO;
namespace SyroVia.Common
{
    internal static class StreamExtensionMethods
    {
        public static byte[] ReadAll(this Stream input)
        {
            using(MemoryStream ms = new MemoryStream())
            {
                input.CopyTo(ms);
                return ms.ToArray();
            }
        }
    }
}
