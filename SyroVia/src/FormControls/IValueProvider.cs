using System;
using System.Collections.Generic;

namespace SyroVia.FormControls
{
    /// <summary>
    /// FormControls providing underlying field data to FormData
    /// </summary>
    public interface IValueProvider : IFormControl
    {
        /// <summary>
        /// Specify property mappings to be overridden in the expection the control is using a different key for a control state.
        /// </summary>
        IDictionary<string, Func<object, object>> PropertyMappings { get; }

        /// <summary>
        /// Get the path to the value of the control
        /// </summary>
        string ValuePath { get; }
    }
}
