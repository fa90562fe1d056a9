using System;

namespace SyroVia.Media
{
    /// <summary>
    /// Atom types that we recognize... enumerated as a bit flag.
    /// </summary>
    [Flags]
    public enum AtomTypeFlags
    {
        /// <summary>
        /// None is zero, so HasFlag(None) is always true and you should test a specific bit
        /// instead. Every other member is a single bit, so one atom can carry several flags.
        /// </summary>
        None = 0,
        /// <summary>
        /// Standard container found in MP4 files
        /// </summary>
        Container = 1 << 0,
        /// <summary>
        /// Skippable data that requires data to be skipped
        /// </summary>
        Skipper = 1 << 1,
        /// <summary>
        /// Tag item that needs to be read as part of a long string of data
        /// </summary>
        Tagitem = 1 << 2,
        /// <summary>
        /// Novern box that needs moving back and adding to the offset for item type values to function correctly
        /// </summary>
        Novern = 1 << 3,
        /// <summary>
        /// Extra tag item that doesn't need to be read as part of a long string of data
        /// </summary>
        Xtagitem = 1 << 4,
        /// <summary>
        /// Standard container that needs to be combined with its standard container atom type
        /// </summary>
        ContainerEnd = 1 << 5
    }
}
