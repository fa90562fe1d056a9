namespace SyroVia.Bluetooth
{
    /// <summary>
    /// Navigation argument keys and property names of the Bluetooth screens. A writer and its
    /// reader may use different names for one key, so each key has a single value here.
    /// </summary>
    internal static class Constants
    {
        internal const string BluetoothDeviceType = "BluetoothDeviceType";
        internal const string BluetoothDevice = "BluetoothDevice";
        internal const string ARG_DeviceType = BluetoothDeviceType;
        internal const string ARG_BluetoothDeviceInfo = BluetoothDevice;
        internal const string ARG_ReconnectDevice = "ReconnectDevice";

        internal const string Prop_ID = "ID";
        internal const string Prop_Name = "Name";
        internal const string Prop_Value = "Value";
        internal const string Prop_Type = "Type";
    }

    internal static class StandardKeys
    {
        internal const string DeviceType = Constants.BluetoothDeviceType;
        internal const string Device = Constants.BluetoothDevice;
    }

    internal static class NavigationParameter
    {
        /// <summary>
        /// The MMDC screens read the selected device under this hidden key.
        /// </summary>
        internal static readonly string MmdcDevice = bd.rr(-1123289483);
    }

    internal static class Category
    {
        internal const string Bluetooth = "Bluetooth";
    }
}
