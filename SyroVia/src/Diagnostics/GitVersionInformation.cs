/// <summary>
/// The app's version, as the build stamps it.
/// </summary>
internal static class GitVersionInformation
{
    internal const string FullSemVer = "4.0.76";
    internal const string AssemblySemVer = "4.0.76.0";
}
