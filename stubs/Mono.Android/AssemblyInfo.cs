// Stand-in for Mono.Android: the host that plays the system reaches its side of the lifecycles.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("AndroidHost")]
