partial class ThisAssembly {
    /// <summary>
    /// Assembly title.
    /// </summary>
    internal const string AssemblyTitle = "WELTEDEX.MobileToolkit.Forms.Fonts";
    /// <summary>
    /// Assembly name.
    /// </summary>
    internal const string AssemblyName = "WELTEDEX.MobileToolkit.Forms.Fonts";
    /// <summary>
    /// Assembly configuration.
    /// </summary>
    internal const string AssemblyConfiguration = "Release";
}
