/*
 * Adapts an equality lambda to IEqualityComparer. Hash codes come from the object itself, so a
 * hashed collection only reaches the lambda for items whose own hash codes already match.
 */
using System;
using System.Collections.Generic;
namespace SyroVia.Common
{
    public class LambaEqualityComparer<TEqualityType> : IEqualityComparer<TEqualityType>
    {
        private readonly Func<TEqualityType, TEqualityType, bool> _comparer;

        public LambaEqualityComparer(Func<TEqualityType, TEqualityType, bool> comparer)
        {
            _comparer = comparer;
        }

        public bool Equals(TEqualityType x, TEqualityType y)
        {
            return _comparer(x, y);
        }

        public int GetHashCode(TEqualityType obj)
        {
            return obj.GetHashCode();
        }
    }
}
