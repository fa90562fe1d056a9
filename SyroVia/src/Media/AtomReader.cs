using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SyroVia.Media
{
    /// <summary>
    /// Walks the atoms (boxes) of an MP4 / QuickTime stream, big-endian, descending into container atoms.
    /// Each atom is handed out with the reader at its first byte (the size field); whatever a handler
    /// reads of it, the next atom is found from the atom's own size.
    /// </summary>
    public class AtomReader
    {
        private static readonly Dictionary<string, AtomTypeFlags> KnownAtoms = new Dictionary<string, AtomTypeFlags>
        {
            { "moov", AtomTypeFlags.Container },
            { "trak", AtomTypeFlags.Container },
            { "mdia", AtomTypeFlags.Container },
            { "minf", AtomTypeFlags.Container },
            { "stbl", AtomTypeFlags.Container },
            { "dinf", AtomTypeFlags.Container },
            { "edts", AtomTypeFlags.Container },
            { "udta", AtomTypeFlags.Container },
            { "mvex", AtomTypeFlags.Container },
            { "moof", AtomTypeFlags.Container },
            { "traf", AtomTypeFlags.Container },
            { "ilst", AtomTypeFlags.Container },
            { "meta", AtomTypeFlags.Container | AtomTypeFlags.Novern },
            { "mdat", AtomTypeFlags.Skipper },
            { "free", AtomTypeFlags.Skipper },
            { "skip", AtomTypeFlags.Skipper },
            { "wide", AtomTypeFlags.Skipper },
        };

        private readonly Stream _stream;
        private long _position;
        private byte[] _pushback = new byte[0];
        private int _pushbackIndex;

        public AtomReader(Stream stream)
        {
            this._stream = stream;
        }

        /// <summary>
        /// Yields every atom in stream order, containers before their children. Ends at the end of the
        /// stream or at an atom whose size cannot be right.
        /// </summary>
        public IEnumerable<AtomEvent> ParseAtoms()
        {
            var ends = new Stack<long>();
            ends.Push(this._stream.CanSeek ? this._stream.Length - this._stream.Position : long.MaxValue);

            while (ends.Count > 0)
            {
                if (this._position + 8 > ends.Peek())
                {
                    this.SkipTo(ends.Pop());
                    continue;
                }

                var start = this._position;
                var header = new byte[8];
                if (this.Read(header) != 8)
                {
                    yield break;
                }

                var size32 = ReadUint(header, 0);
                var name = Encoding.ASCII.GetString(header, 4, 4);
                long size = size32;

                // Size 1: a 64-bit size follows the name. Size 0: the atom runs to the end of its parent.
                if (size32 == 1)
                {
                    Array.Resize(ref header, 16);
                    if (this.Read(header, 8) != 8)
                    {
                        yield break;
                    }

                    size = ((long)ReadUint(header, 8) << 32) | ReadUint(header, 12);
                }
                else if (size32 == 0)
                {
                    size = ends.Peek() - start;
                }

                var headerSize = header.Length;
                if (size < headerSize || start + size > ends.Peek())
                {
                    yield break;
                }

                KnownAtoms.TryGetValue(name, out var flags);

                this.Rewind(start, header);
                yield return new AtomEvent(name, flags, size, size - headerSize);

                if (flags.HasFlag(AtomTypeFlags.Container))
                {
                    // Children start after the header (and after the version and flags of a full box).
                    this.SkipTo(start + headerSize + (flags.HasFlag(AtomTypeFlags.Novern) ? 4 : 0));
                    ends.Push(start + size);
                }
                else
                {
                    this.SkipTo(start + size);
                }
            }
        }

        public void Skip(int count)
        {
            this.SkipTo(this._position + count);
        }

        public string ReadString(int length)
        {
            var buffer = new byte[length];
            var read = this.Read(buffer);
            return Encoding.ASCII.GetString(buffer, 0, read);
        }

        public bool TryReadUShort(out ushort value)
        {
            var buffer = new byte[2];
            value = 0;
            if (this.Read(buffer) != 2)
            {
                return false;
            }

            value = (ushort)((buffer[0] << 8) | buffer[1]);
            return true;
        }

        public bool TryReadUint(out uint value)
        {
            var buffer = new byte[4];
            value = 0;
            if (this.Read(buffer) != 4)
            {
                return false;
            }

            value = ReadUint(buffer, 0);
            return true;
        }

        /// <summary>
        /// Reads a 16.16 fixed-point value.
        /// </summary>
        public bool TryReadFixedPoint(out float value)
        {
            return this.TryReadFixedPoint("16.16", out value);
        }

        /// <summary>
        /// Reads a 32-bit fixed-point value in the given "decimal.fraction" format, e.g. "2.30".
        /// </summary>
        public bool TryReadFixedPoint(string format, out float value)
        {
            value = 0;
            if (!this.TryReadUint(out var raw))
            {
                return false;
            }

            var fixedPoint = new FixedPoint(format) { ValueAsFixedPoint = unchecked((int)raw) };
            value = (float)fixedPoint.ValueAsDouble;
            return !fixedPoint.Error;
        }

        private int Read(byte[] buffer, int offset = 0)
        {
            var total = offset;
            while (total < buffer.Length && this._pushbackIndex < this._pushback.Length)
            {
                buffer[total++] = this._pushback[this._pushbackIndex++];
            }

            while (total < buffer.Length)
            {
                var read = this._stream.Read(buffer, total, buffer.Length - total);
                if (read <= 0)
                {
                    break;
                }

                total += read;
            }

            this._position += total - offset;
            return total - offset;
        }

        private static uint ReadUint(byte[] buffer, int offset)
        {
            return ((uint)buffer[offset] << 24) | ((uint)buffer[offset + 1] << 16) | ((uint)buffer[offset + 2] << 8) | buffer[offset + 3];
        }

        /// <summary>
        /// Goes back to the start of an atom whose header has just been read: by seeking, or, on a
        /// stream that cannot seek, by reading the header bytes again before the stream's own.
        /// </summary>
        private void Rewind(long start, byte[] header)
        {
            if (this._stream.CanSeek)
            {
                this.SkipTo(start);
                return;
            }

            this._pushback = header;
            this._pushbackIndex = 0;
            this._position = start;
        }

        /// <summary>
        /// Moves to a position relative to where reading began: by seeking when the stream allows it,
        /// otherwise forward only, by reading past the bytes.
        /// </summary>
        private void SkipTo(long position)
        {
            if (position == this._position)
            {
                return;
            }

            if (this._stream.CanSeek)
            {
                this._stream.Seek(position - this._position, SeekOrigin.Current);
                this._position = position;
                return;
            }

            while (this._position < position)
            {
                var buffer = new byte[Math.Min(8192, position - this._position)];
                if (this.Read(buffer) == 0)
                {
                    break;
                }
            }
        }
    }
}
