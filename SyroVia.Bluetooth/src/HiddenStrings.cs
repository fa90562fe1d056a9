using System.Globalization;

namespace SyroVia.Bluetooth
{
    // The string tables below are hidden and their text is not part of this source. Each accessor
    // hands back the id itself as an opaque string, so a key written under an id is read under the
    // same id.

    internal static class StringTable
    {
        internal static string Get(int id) => id.ToString(CultureInfo.InvariantCulture);
    }

    internal static class bd
    {
        internal static string rr(int id) => id.ToString(CultureInfo.InvariantCulture);
    }

    internal static class ProtectedStrings
    {
        internal static string Get(int id) => id.ToString(CultureInfo.InvariantCulture);
    }
}
