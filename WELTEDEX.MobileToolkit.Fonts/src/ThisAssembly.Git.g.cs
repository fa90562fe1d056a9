static partial class ThisAssembly {
    /// <summary>
    /// The full <see cref="Version.ToString()"/> for <see cref="AssemblyVersion"/>.
    /// </summary>
    internal const string AssemblyVersion = "4.0.76.48295";
    /// <summary>
    /// The full <see cref="Version.ToString()"/> for <see cref="AssemblyFileVersion"/>.
    /// </summary>
    internal const string AssemblyFileVersion = "4.0.76.48295";
    /// <summary>
    /// The informational version, including the short commit ID.
    /// </summary>
    internal const string AssemblyInformationalVersion = "4.0.76+a7bc77378b";

    /// <summary>
    /// The original git SHA-1 commit ID used to build this project.
    /// </summary>
    internal const string GitCommitId = "a7bc77378b52833863313f508530e9fee3190195";

    /// <summary>
    /// <see langword="true" /> if the version has a prerelease suffix. 
    /// </summary>
    internal const bool IsPrerelease = false;
    /// <summary>
    /// <see langword="true" /> if the build is a public release. 
    /// </summary>
    internal const bool IsPublicRelease = true;
}
