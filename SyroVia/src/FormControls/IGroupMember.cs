namespace SyroVia.FormControls
{
    /// <summary>
    /// Contract for controls that are members of a select group (such as radio or checkbox controls)
    /// </summary>
    public interface IGroupMember : IValueProvider
    {
        /// <summary>
        /// Allow the group order to be managed.
        /// </summary>
        string GroupName { get; }

        /// <summary>
        /// Indicate whether the control has been "checked".
        /// </summary>
        /// <param name="isChecked">The checked state to set.</param>
        /// <param name="suppressUpdates">If set, subscribers will not be notified of the updates.</param>
        /// <returns>True if the check state was set, false if it was already set to the desired state.</returns>
        bool SetState(bool isChecked, bool suppressUpdates);
    }
}
