/*
 * Reads a movie's duration from a QuickTime "mvhd" atom. It confirms the atom type, skips the
 * version and time fields, reads the time scale and the duration, and divides them to get seconds.
 * It returns false for any other atom, a failed read or a zero scale.
 */
using System;

namespace SyroVia.Media
{
    internal static class VideoDurationExtractor
    {
        internal static bool TryExtract(AtomEvent atom, AtomReader reader, out TimeSpan duration)
        {
            //https://developer.apple.com/library/archive/documentation/QuickTime/QTFF/QTFFChap2/qtff2.html#//apple_ref/doc/uid/TP40000939-CH204-25691
            duration = TimeSpan.Zero;

            if (atom.Name == "mvhd")
            {
                reader.Skip(4);

                var mvhdContainer = reader.ReadString(4);
                if (mvhdContainer != "mvhd") return false;

                //Version, flags, creation and modification time
                reader.Skip(12);

                if (!reader.TryReadUint(out var timeScale))
                {
                    return false;
                }

                if (!reader.TryReadUint(out var clock))
                {
                    return false;
                }

                // A zero time scale would divide by zero, so such a header is rejected.
                if (timeScale == 0)
                {
                    return false;
                }

                // Duration counts time-scale units: a clock of 1800 at a scale of 600 gives 3
                // seconds.
                duration = TimeSpan.FromSeconds((double)clock / timeScale);

                //Skip remaining bytes since unused
                reader.Skip(80);

                return true;
            }

            return false;
        }
    }
}
