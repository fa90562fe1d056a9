namespace SyroVia.FormControls
{
    /// <summary>
    /// Contract for controls that require special behaviour when the selected group member changes.
    /// </summary>
    public interface ISelectedGroupMemberChangedListener
    {
        /// <summary>
        /// Invoked when the selected control scope changes.
        /// </summary>
        /// <param name="controlScope">The newly selected scope.</param>
        void OnSelectedControlScopeChanged(ControlScope controlScope);
    }
}
