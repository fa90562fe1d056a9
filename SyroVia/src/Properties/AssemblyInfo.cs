using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("SyroVia.Tests")]
