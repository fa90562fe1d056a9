partial class ThisAssembly {
    /// <summary>
    /// The root namespace for all embedded resources, using dot (.) as the separator.
    /// </summary>
    internal const string RootNamespace = "WELTEDEX.MobileToolkit";
}
