namespace SyroVia.FormControls.Controllers
{
    /// <summary>
    /// Contract for mediators between group member controls (such as checkboxes and radio buttons).
    /// </summary>
    public interface IGroupMemberController
    {
        /// <summary>
        /// Clear down all maintained state.
        /// </summary>
        void Clear();

        /// <summary>
        /// Enable the controller to respond to a group member changing state.
        /// </summary>
        /// <param name="groupMember">The group member which has changed state.</param>
        /// <param name="isChecked">The current state of the member.</param>
        void OnMemberStateChange(
            IGroupMember groupMember,
            bool isChecked);

        /// <summary>
        /// Allow group members to register on the controller.
        /// </summary>
        /// <param name="member">The group member to register.</param>
        void RegisterMember(
            IGroupMember member);

        /// <summary>
        /// Allow listeners to register for specific group names.
        /// </summary>
        /// <param name="groupName">The name of the group to register listener for.</param>
        /// <param name="listener">The listener to register.</param>
        void RegisterSelectedMemberChangedListener(
            string groupName,
            ISelectedGroupMemberChangedListener listener);
    }
}
