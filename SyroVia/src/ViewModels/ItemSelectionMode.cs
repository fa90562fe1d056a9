namespace SyroVia.ViewModels
{
    /// <summary>
    /// Enumeration of possible modes for item selection.
    /// </summary>
    internal enum ItemSelectionMode
    {
        /// <summary>
        /// None is the first member, so a default ItemSelectionMode is None, not Single.
        /// </summary>
        None,
        /// <summary>
        /// An operation requiring the user to select a single item.
        /// </summary>
        Single,
        /// <summary>
        /// An operation requiring the user to select multiple items.
        /// </summary>
        Multiple
    }
}
