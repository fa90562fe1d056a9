namespace SyroVia.FormControls
{
    /// <summary>
    /// FormControl implementations can override sizing requested by the parent control.
    /// </summary>
    internal interface ISizeOverridingControl
    {
        /// <summary>
        /// Accept a height value which is authoritatively controlling the maximum height of a control
        /// </summary>
        /// <param name="maximumHeight">The supplied maximum height</param>
        double GetActualHeight(
            double maximumHeight);

        /// <summary>
        /// Accept a width value which is authoritatively controlling the maximum width of a control
        /// </summary>
        /// <param name="maximumWidth">The supplied width</param>
        double GetActualWidth(
            double maximumWidth);
    }
}
