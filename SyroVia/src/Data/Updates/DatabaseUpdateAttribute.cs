/*
 * Tags a schema update method with the version it starts from and the version it produces, both
 * readable through its properties.
 */
using System;

namespace SyroVia.Data.Updates
{
	internal class DatabaseUpdateAttribute : Attribute
    {
		private readonly int _fromVersion;
        private readonly int _toVersion;

        internal DatabaseUpdateAttribute(int fromVersion, int toVersion)
        {
			_fromVersion = fromVersion;
			_toVersion = toVersion;
        }


        internal int FromVersion => _fromVersion;

        internal int ToVersion => _toVersion;
    }
}
