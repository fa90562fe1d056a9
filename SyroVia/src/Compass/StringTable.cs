using System.Globalization;

namespace SyroVia.Compass
{
    // The string table below is hidden and its text is not part of this source. The accessor hands
    // back the id itself as an opaque string, so a key written under an id is read under the same id.

    internal static class StringTable
    {
        internal static string Get(int id) => id.ToString(CultureInfo.InvariantCulture);
    }
}
