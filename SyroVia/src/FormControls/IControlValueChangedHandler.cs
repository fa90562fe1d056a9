using System.Collections.Generic;
using SyroVia.FormControls.Expressions;

namespace SyroVia.FormControls
{
    /// <summary>
    /// Objects that may be interested in responding to changed values.
    /// </summary>
    internal interface IControlValueChangedHandler
    {
        /// <summary>
        /// Orient the handler with a RenderState and also pass in the ChangeValue handlers
        /// </summary>
        /// <param name="formRenderState">System state applicable to the form once rendered.</param>
        void Initialise(
            FormRenderState formRenderState,
            IEnumerable<IControlValueChangedHandler> handlers);

        /// <summary>
        /// A control's value has changed value.
        /// </summary>
        /// <param name="controlIdentifier">A record that identifies the control.</param>
        /// <param name="initiators">Optional list of initiators that lead also to a ChangeValue call - this is used as a safety check against cyclical calls.</param>
        void OnControlValueChanged(
            ControlIdentifier controlIdentifier,
            string[] initiators = null);

        /// <summary>
        /// This object has been "loaded" to the rendered control and all the associated 
        /// platform code has setup
        /// </summary>
        void OnLoaded();
    }
}
