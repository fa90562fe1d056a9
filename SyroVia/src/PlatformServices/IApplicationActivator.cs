using System;

namespace SyroVia.PlatformServices
{
    /// <summary>
    /// Implementations of this interface can respond to device activation.
    /// </summary>
    public interface IApplicationActivator
    {
        /// <summary>
        /// Check for an activation token request.
        /// </summary>
        /// <param name="timeoutCallback">The callback to invoke on timeout.</param>
        void CheckForActivationToken(
            Action timeoutCallback);
    }
}
