using System;

namespace SyroVia.PlatformServices
{
    /// <summary>
    /// Implementations of this interface provide the ability to interact with the on-screen keyboard.
    /// </summary>
    public interface IKeyboardService
    {
        /// <summary>
        /// Allow notification of the keyboard showing.
        /// </summary>
        event EventHandler KeyboardIsShown;

        /// <summary>
        /// Allow notification of the keyboard hiding.
        /// </summary>
        event EventHandler KeyboardIsHidden;
    }
}
