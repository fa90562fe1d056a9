/*
 * Pads sections to whole blocks with bytes whose value equals the padding length, and finds where
 * such padding starts when the data is read back.
 */
using System;
using System.Linq;

namespace Dalrinor.IO
{
    internal static class Padding
    {
        internal static byte[] GeneratePadding(long writtenSize, int blockSize)
        {
            // The result is 1 to blockSize. For example, 100 written bytes give 64 - 36 = 28, and
            // 128 give a full block of 64.
            long paddingCount = blockSize - (writtenSize % blockSize);

            // If padding is 0, then a full block is added as a marker for the next entry.
            if (paddingCount < Constants.MinimumPaddingCount)
            {
                paddingCount = blockSize + paddingCount;
            }

            return Enumerable.Repeat((byte)paddingCount, (int)paddingCount).ToArray();
        }

        /// <summary>
        /// Takes the byte at endOffset as the count n, then walks backwards requiring n equal bytes
        /// and returns the index of the first one. It returns buffer.Length if index 0 is passed
        /// first, and any differing byte or a count of 0 throws.
        /// </summary>
        internal static int GetPaddingStart(byte[] buffer, int endOffset)
        {
            var paddingStart = buffer.Length;

            var endValue = buffer[Math.Min(endOffset, buffer.Length - 1)];

            if (endValue < Constants.MinimumPaddingCount)
            {
                throw new ArgumentException("Invalid padding");
            }

            var paddingCount = 0;
            for (var i = endOffset; i >= 0; i--)
            {
                if (endValue == buffer[i])
                {
                    paddingCount++;
                }
                else
                {
                    throw new ArgumentException("Invalid padding");
                }

                if (paddingCount == endValue)
                {
                    paddingStart = i;
                    break;
                }
            }

            return paddingStart;
        }
    }
}
