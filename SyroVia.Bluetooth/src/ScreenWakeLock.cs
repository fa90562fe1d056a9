/*
 * One shared instance sets the keep-screen-on display flag on the main thread. Acquire and Release
 * only switch it on or off, with no count, so one Release undoes any number of Acquires.
 */
using SyroVia.Common;
using Xamarin.Essentials;

namespace SyroVia.Bluetooth
{
    /// <summary>
    /// Keeps the screen on while held, through the device display setting.
    /// </summary>
    internal sealed class ScreenWakeLock
    {
        /// <summary>
        /// Private, so Current is the only instance.
        /// </summary>
        private ScreenWakeLock()
        {
        }

        public static ScreenWakeLock Current { get; } = new ScreenWakeLock();

        public bool IsSupported()
        {
            return true;
        }

        public void Acquire()
        {
            ThreadHelper.RunOnMainThread(() => DeviceDisplay.KeepScreenOn = true);
        }

        public void Release()
        {
            ThreadHelper.RunOnMainThread(() => DeviceDisplay.KeepScreenOn = false);
        }
    }
}
