/*
 * Defines two small immutable value types used to identify form controls. ControlIdentifier pairs
 * a numeric id with a name. ControlScope names a scope by its parent's id and its own id. Two
 * scopes count as equal when both ids match. Root is the default scope, with both ids at zero.
 */
namespace SyroVia.FormControls
{
    internal struct ControlIdentifier
    {
        readonly int controlId;
        readonly string controlName;

        public ControlIdentifier(int controlId, string controlName)
        {
            this.controlId = controlId;
            this.controlName = controlName;
        }

        internal int ControlId { get { return controlId; } }
        internal string ControlName { get { return controlName; } }
    }

    public struct ControlScope
    {
        readonly int parentScopeId, scopeId;

        public ControlScope(int parentScopeId, int scopeId)
        {
            this.parentScopeId = parentScopeId;
            this.scopeId = scopeId;
        }

        /// <summary>
        /// Default struct construction leaves both ids at zero, so any scope built as (0, 0) equals
        /// Root.
        /// </summary>
        static readonly ControlScope controlScope = new ControlScope();

        public int ParentScopeId { get { return parentScopeId; } }

        public int ScopeId { get { return scopeId; } }

#pragma warning disable CA2104, CA1000 // Do not declare read only mutable reference types
        public static ControlScope Root { get { return controlScope; } }
#pragma warning restore CA2104, CA1000 // Do not declare read only mutable reference types

        /// <summary>
        /// Both ids must match; Equals applies the same test to boxed values.
        /// </summary>
        public static bool operator ==(ControlScope lhs, ControlScope rhs) => lhs.ParentScopeId == rhs.ParentScopeId && lhs.ScopeId == rhs.ScopeId;
        public static bool operator !=(ControlScope lhs, ControlScope rhs) => !(lhs == rhs);

        public override bool Equals(object obj)
        {
            // Null or any other type falls through and returns false.
            if (obj is ControlScope)
            {
                var other = (ControlScope)obj;
                if(ParentScopeId == other.ParentScopeId)
                    return ScopeId == other.ScopeId;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Mixes both ids with a multiplier, so swapped pairs usually differ: parent 2, scope 5
            // gives 2*397 = 794, and 794 ^ 5 = 799.
            int hashCode = ParentScopeId;
            hashCode = (hashCode * 397) ^ ScopeId;
            return hashCode;
        }
    }
}
