// Stand-in for the Java.Util, Java.Nio and Java.Interop types of Mono.Android that 001 calls.
using System;
using System.Globalization;

namespace Java.Util
{
    /// <summary>
    /// The default locale is the .NET current culture, written the Java way ("en_GB"). A device
    /// always has a locale, so the invariant culture reads as en_US.
    /// </summary>
    public sealed class Locale : Java.Lang.Object
    {
        readonly string name;

        Locale(string name)
        {
            this.name = name;
        }

        public static Locale Default => new Locale(CultureInfo.CurrentCulture.Name.Length == 0 ? "en_US" : CultureInfo.CurrentCulture.Name.Replace('-', '_'));

        public override string ToString() => name;
    }

    public interface IComparator
    {
        int Compare(Java.Lang.Object lhs, Java.Lang.Object rhs);
    }
}

namespace Java.Nio
{
    public class Buffer : Java.Lang.Object
    {
        protected int position;

        public Buffer Rewind()
        {
            position = 0;
            return this;
        }
    }

    public class ByteBuffer : Buffer
    {
        internal readonly byte[] bytes;

        ByteBuffer(int capacity)
        {
            bytes = new byte[capacity];
        }

        public static ByteBuffer Allocate(int capacity) => new ByteBuffer(capacity);

        public ByteBuffer Get(byte[] dst)
        {
            Array.Copy(bytes, position, dst, 0, dst.Length);
            position += dst.Length;
            return this;
        }

        internal void Put(byte[] src)
        {
            Array.Copy(src, 0, bytes, position, src.Length);
            position += src.Length;
        }
    }
}

namespace Java.Interop
{
    public struct JniObjectReference
    {
        public IntPtr Handle { get; internal set; }
    }

    public class JniPeerMembers
    {
        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            StaticFields = new JniStaticFields();
        }

        public JniStaticFields StaticFields { get; }

        /// <summary>There is no Java VM, so no static field has a value: every read gives a null reference.</summary>
        public sealed class JniStaticFields
        {
            public JniObjectReference GetObjectValue(string encodedMember) => default;
        }
    }
}
