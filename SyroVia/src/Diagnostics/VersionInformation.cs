/*
 * Holds the product version string and decides whether a remote version is acceptable for this
 * build. It compares the dot-separated numeric parts from left to right.
 */
using System;
using SyroVia.Common;

namespace SyroVia.Diagnostics
{
    static class VersionInformation
    {
        #region "Member Variables"
        private static readonly string s_productVersion;

        internal const string VersionWildcard = "*";
        #endregion

        #region "Constructors"

        static VersionInformation()
        {
            s_productVersion = GitVersionInformation.FullSemVer;
        }
        #endregion

        #region "Properties"

        public static string ProductVersion { get => s_productVersion; }

        #endregion

        internal static bool IsVersionAcceptable(string remoteVersion)
        {
            // Compares against AssemblySemVer, whereas ProductVersion exposes FullSemVer.
            return IsVersionAcceptable(remoteVersion, GitVersionInformation.AssemblySemVer);
        }

        /// <summary>
        /// The first differing part decides. Remote 1.3 against local 1.2.9 fails at the second
        /// part since 2 &lt; 3, while remote 1.2 against local 1.3.0 passes. A * part, or running
        /// out of remote parts with all of them equal, accepts.
        /// </summary>
        internal static bool IsVersionAcceptable(string remoteVersion, string localVersion)
        {
            if (remoteVersion == VersionWildcard)
            {
                return true;
            }

            string[] localParts = localVersion.Split('.');
            string[] remoteParts = remoteVersion.Split('.');

            for(int ii = 0; ii < remoteParts.Length; ii++)
            {
                string remotePart = remoteParts[ii];

                if(remotePart == VersionWildcard)
                {
                    return true;
                }

                // Despite its name, localPart holds the remote number.
                int localPart = ExtensionMethods.ToIntInvariant(remotePart);
                int localVersionPart = ExtensionMethods.ToIntInvariant(localParts[ii]);

                if (localVersionPart != localPart)
                {
                    return localVersionPart > localPart;
                }
            }

            return true;
        }
    }
}
