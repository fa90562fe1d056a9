namespace SyroVia.FormControls
{
    /// <summary>
    /// Enumeration of possible rating control selection modes.
    /// </summary>
    internal enum RatingControlSelectionMode
    {
        /// <summary>
        /// Inclusive mode indicates that selecting a rating value will also select
        /// all preceeding rating values.
        /// </summary>
        Inclusive,

        /// <summary>
        /// Exclusive mode indicates that selecting a rating value will only set the value of
        /// the selected control.
        /// </summary>
        Exclusive
    }
}
