/*
 * Compares Group objects by GroupId alone, for hash sets or Distinct.
 */
using System.Collections.Generic;

namespace SyroVia.Data.Models
{
    internal class GroupComparer : IEqualityComparer<Group>
    {
        public GroupComparer()
        {
        }

        /// <summary>
        /// Two groups with equal GroupId match even if every other field differs.
        /// </summary>
        public bool Equals(Group a, Group b)
        {
            return a.GroupId == b.GroupId;
        }

        public int GetHashCode(Group a)
        {
            return a.GroupId.GetHashCode();
        }
    }
}
