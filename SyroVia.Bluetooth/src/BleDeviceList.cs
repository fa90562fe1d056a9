/*
 * Names a plain list of BleDevice objects and adds no members.
 */
using System.Collections.Generic;
using Plugin.BLE;
using Plugin.BLE.Abstractions;

namespace SyroVia.Bluetooth
{
    public class BleDeviceList : List<BleDevice>
    {
        public BleDeviceList() : base ()
        {
        }
    }
}
