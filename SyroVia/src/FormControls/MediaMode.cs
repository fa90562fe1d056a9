using System;

namespace SyroVia.FormControls
{
    /// <summary>
    /// Media item display mode
    /// </summary>
    [Flags]
    public enum MediaMode
    {
        /// <summary>
        /// The control is for a user to upload an item
        /// </summary>
        Upload = 0,

        /// <summary>
        /// The control is for a user to upload and view items
        /// </summary>
        UploadAndView = 1,

        /// <summary>
        /// The control is for a user to view an item they have captured
        /// </summary>
        View = 1 << 1,

        /// <summary>
        /// The control is for a user to choose one from a list of item(s) they have captured use cases att, q002 photo and mp q004
        /// </summary>
        SinglePick = 1 << 1 | 1 << 0,

        /// <summary>
        /// The control is for a user to choose one or more items from a list of item(s) they have captured
        /// </summary>
        MultiPick = 1 << 2
    }
}
