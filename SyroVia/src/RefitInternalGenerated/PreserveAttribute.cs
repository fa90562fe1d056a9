#pragma warning disable 1591

namespace RefitInternalGenerated
{
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.AttributeUsage (global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Constructor | global::System.AttributeTargets.Method | global::System.AttributeTargets.Property | global::System.AttributeTargets.Field | global::System.AttributeTargets.Event | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Delegate)]
    [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    sealed class PreserveAttribute : global::System.Attribute {
        //
        // Summary:
        //     Whether to preserve all members
        public bool AllMembers;
        /// <summary>
        /// Like AllMembers, set by named argument where the attribute is applied, as in
        /// [Preserve(Conditional = true)]; both default to false.
        /// </summary>
        public bool Conditional;
    }
}
