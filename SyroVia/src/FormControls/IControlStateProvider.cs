using System.Collections.Generic;

namespace SyroVia.FormControls
{
    /// <summary>
    /// Implementations of this interface provide the general control states for a particular control.
    /// </summary>
    public interface IControlStateProvider
    {
        /// <summary>
        /// All the control states this provider has retained
        /// </summary>
        IEnumerable<ControlState> ControlStates { get; }

        /// <summary>
        /// Retrieve the current state of a FormControl.
        /// </summary>
        /// <param name="controlName">The unique name of the FormControl to retrieve state for.</param>
        /// <param name="controlScope">The scope of the FormControl to retrieve state for.</param>
        ControlState GetControlState(
            string controlName,
            ControlScope controlScope);
    }
}
