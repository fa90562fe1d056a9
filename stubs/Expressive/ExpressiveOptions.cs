// Stands in for the Expressive library's ExpressiveOptions (the options its callers set).
using System;

namespace Expressive
{
    [Flags]
    public enum ExpressiveOptions
    {
        None = 0,
        IgnoreCaseForParsing = 1,
        IgnoreCaseForEquality = 2
    }
}
