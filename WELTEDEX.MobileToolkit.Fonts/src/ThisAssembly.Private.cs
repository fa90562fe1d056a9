#pragma warning disable CS1591

partial class ThisAssembly
{
	/// <summary>The Git commit date in UTC.</summary>
	internal static readonly global::System.DateTime GitCommitDate = new System.DateTime(2021, 6, 30, 18, 56, 33, global::System.DateTimeKind.Utc);
}
