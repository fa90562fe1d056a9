namespace SyroVia.FormControls
{
    /// <summary>
    /// Specify where media attached to a control is managed.
    /// </summary>
    public enum ControlStateMediaLocation
    {
        /// <summary>
        /// None is the zero value, so an unset location reads as None rather than FormData.
        /// </summary>
        None,
        /// <summary>
        /// The Media retention policy will be applied when media is detached from the control. 
        /// </summary>
        FormData,
        /// <summary>
        /// Media is available across the app through the MediaLibrary, so will be retained.
        /// </summary>
        MediaLibrary
    }
}
