using System.Collections.Generic;

namespace SyroVia.Media
{
    internal static class VideoDimensionsExtractor
    {
        /// <summary>
        /// Only a 'tkhd' atom can yield a size; any other atom returns false with both outputs 0.
        /// </summary>
        internal static bool TryExtract(AtomEvent atom, AtomReader reader,out double width, out double height)
        {
            //https://developer.apple.com/library/archive/documentation/QuickTime/QTFF/QTFFChap2/qtff2.html#//apple_ref/doc/uid/TP40000939-CH204-25691
            height = 0;
            width = 0;

            //An image sequence encoded with a spatial (image) compressor — for example, an Animation, Graphics, or motion-JPEG movie — 
            //may contain a video media handler containing sample descriptions that specify the ‘vide’ media type. 
            //An idle or presentation mode track does not contain a video media handler, since it has no video samples.
            if (atom.Name == "tkhd")
            {
                // Skips the 4-byte atom size, so the next four bytes should be the atom type.
                reader.Skip(4);

                var tkhdContainer = reader.ReadString(4);
                if (tkhdContainer != "tkhd") return false;

                //Offset to layer
                reader.Skip(34);

                if (!reader.TryReadUShort(out ushort layer)) return false;

                //The layer parameter identifies the front-to-back ordering of tracks that are visually rendered. 
                //Although this value is typically 0, tracks with lower numbers are closer to the viewer.
                if (layer != 0) return false;

                // Together these skips place the reader at the matrix; changing one shifts every
                // later field.
                reader.Skip(4);

                //Matrix structure
                //An array of matrices for affine transformations. The values in the top two rows are 16.16 
                //fixed-point values; the values in the bottom row are 2.30 fixed-point values. 
                //The a, b, and d values in the top two rows control scaling, rotation, and skewing. 
                //The u, v, and w values in the bottom row should all be set to 0.0, except for w, which should 
                //be set to 1.0.Figure 2-8 shows how the parameters are used to perform affine transformations.
                var floats = new List<float>();

                for (int i = 0; i < 9; i++)
                {
                    // Entries 2, 5 and 8 form the u, v, w column stored as 2.30; the rest are
                    // 16.16.
                    var type = (i == 2 || i == 5 || i == 8) ? "2.30" : "16.16";
                    if (reader.TryReadFixedPoint(type, out float value))
                    {
                        floats.Add(value);
                    }
                }

                //Specifies the visual presentation width of the track.
                //This value, divided by the Track width matrix value in the track header atom, gives the horizontal scaling value of the track.
                //If the track is scaled, as indicated by the matrix, the resulting visual width defines the track aperture.
                //For further information about track width, see the video track media parameters.
                //The visual presentation height of the track.
                if (reader.TryReadFixedPoint(out float tkhdRawWidth))
                {
                    width = tkhdRawWidth;
                }

                if (reader.TryReadFixedPoint(out float tkhdRawHeight ))
                {
                    height = tkhdRawHeight;
                }

                //In case the video is portrait
                if (floats[1] == 1 && floats[3] == -1 && floats[8] == 1)
                {
                    width = tkhdRawHeight;
                    height = tkhdRawWidth;
                }

                // Success needs both raw values non-zero, whether or not the portrait swap
                // applied.
                return tkhdRawWidth != 0 && tkhdRawHeight != 0;
            }

            return false;
        }
    }
}
