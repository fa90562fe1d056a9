// Stands in for Plugin.BLE's CrossBluetoothLE: the one Bluetooth LE radio, which here is the simulated one.
using Plugin.BLE.Abstractions.Contracts;

namespace Plugin.BLE
{
    public static class CrossBluetoothLE
    {
        public static IBluetoothLE Current => SimulatedRadio.Current;
    }
}
