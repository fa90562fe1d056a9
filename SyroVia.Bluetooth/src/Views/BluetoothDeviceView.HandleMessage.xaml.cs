/*
 * Adds HandleMessage to BluetoothDeviceView, which passes the result of message.boe() to bgg.
 */
using System;

namespace SyroVia.Bluetooth.Views
{
    public partial class BluetoothDeviceView : SyroVia.Views.DialogViewBase, IDisposable
    {
        private void HandleMessage(o message)
        {
            bgg(message.boe());
        }
    }
}
