using Xamarin.Forms;

namespace SyroVia.FormControls
{

    /// <summary>
    /// Base class for containers that can maintain a list of child controls.
    /// </summary>
    public interface IContainerControl
    {
        /// <summary>
        /// This getter is read-only, while IFormControl declares a settable ControlState. A single
        /// public get/set property on a class implementing both satisfies both contracts.
        /// </summary>
        ControlState ControlState { get; }

        /// <summary>
        /// Add a child control at the next available position within the container.
        /// </summary>
        /// <param name="formControl">The control to add as a child.</param>
        void AddChild(
            IFormControl formControl);

        /// <summary>
        /// Add a child control at a given position within the container.
        /// </summary>
        /// <param name="formControl">The control to add as a child.</param>
        /// <param name="location">The location within the parent to position the child.</param>
        void AddChild(
            IFormControl formControl,
            Point location);
    }
}
