/*
 * All texts are fixed English constants rather than resource lookups, so they stay the same
 * whatever the device language. Being internal const, they are visible only inside this assembly
 * and are compiled into each place that uses them. The key prefix tells how a text is used:
 * DayOfTheWeek_ for day names, Debug_ for log lines, Error_ for failures and Message_ for
 * user-facing progress.
 */
namespace SyroVia.Bluetooth.Resources
{
    /// <summary>
    /// Texts of the BLE manager's log lines, diagnostic messages and errors, and the day names of
    /// the Current Time characteristic.
    /// </summary>
    internal static class AppResources
    {
        /// <summary>
        /// Day names are listed in alphabetical order of their keys, not weekday order. Nothing
        /// here maps a day number to a name.
        /// </summary>
        internal const string DayOfTheWeek_Friday = "Friday";
        internal const string DayOfTheWeek_Monday = "Monday";
        internal const string DayOfTheWeek_Saturday = "Saturday";
        internal const string DayOfTheWeek_Sunday = "Sunday";
        internal const string DayOfTheWeek_Thursday = "Thursday";
        internal const string DayOfTheWeek_Tuesday = "Tuesday";
        internal const string DayOfTheWeek_Wednesday = "Wednesday";
        /// <summary>
        /// Debug texts differ in trailing spacing. Some end in ": " and can take a value straight
        /// after; others end in a bare colon or none, so whatever follows needs its own separator.
        /// </summary>
        internal const string Debug_BleManager_Battery_Level = "Battery level:";
        internal const string Debug_BleManager_Completed_Scanning = "Completed scanning for devices";
        internal const string Debug_BleManager_Connecting_Device = "Connecting to device";
        internal const string Debug_BleManager_Current_Time = "Current time: ";
        /// <summary>
        /// This text is lowercase, unlike the other log texts.
        /// </summary>
        internal const string Debug_BleManager_Data = "data";
        internal const string Debug_BleManager_Device_Connected = "Device connected:";
        internal const string Debug_BleManager_Device_Connection_Lost = "Device connection lost:";
        internal const string Debug_BleManager_Device_Disconnected = "Device disconnected:";
        internal const string Debug_BleManager_Device_Not_Found = "Device type not identified";
        internal const string Debug_BleManager_Device_UUID = "Service UUID: ";
        internal const string Debug_BleManager_Disconnect_Complete = "Disconnect complete";
        internal const string Debug_BleManager_Disconnecting = "Disconnecting devices";
        internal const string Debug_BleManager_Discovery = "Device identified as";
        internal const string Debug_BleManager_Ended_Scanning = "Ended scanning for devices";
        internal const string Debug_BleManager_Firmware_Version = "Firmware version:";
        internal const string Debug_BleManager_FoundDevice = "Found device:";
        internal const string Debug_BleManager_GAP_Name = "GAP name:";
        internal const string Debug_BleManager_Hardware_Version = "Hardware version:";
        internal const string Debug_BleManager_Manufacturer_Name = "Manufacturer name:";
        internal const string Debug_BleManager_Model_Name = "Model name:";
        internal const string Debug_BleManager_NewDevice = "New device:";
        internal const string Debug_BleManager_Received = "Received from";
        internal const string Debug_BleManager_Scanning_Device = "Interrogating device";
        internal const string Debug_BleManager_Serial_Number = "Serial number:";
        internal const string Debug_BleManager_Software_Version = "Software version:";
        internal const string Debug_BleManager_Supported_Services = "Supported services:";
        internal const string Debug_BleManager_System_ID = "System ID:";
        /// <summary>
        /// Error texts ending in ": " or a trailing space are shaped to take a detail appended to
        /// them.
        /// </summary>
        internal const string Error_BleManager_Analysis_Error = "Error identifying device: ";
        internal const string Error_BleManager_Characteristic = "Error stopping characteristic updates";
        internal const string Error_BleManager_Characteristic_Change = "Error reading characteristic update from ";
        internal const string Error_BleManager_Connecting_Device = "Error connecting to device: ";
        /// <summary>
        /// Ends with a bare colon and no space, unlike the other error texts that expect a detail.
        /// </summary>
        internal const string Error_BleManager_Device_Acquisition = "Error acquiring device data:";
        internal const string Error_BleManager_Interrogate = "Error interrogating device: ";
        internal const string Error_BleManager_Not_Initialised = "The BLE manager is not initialised";
        internal const string Error_BleManager_NullReference = "No Bluetooth adapter";
        internal const string Error_BleManager_Scanning_Device = "Error reading device: ";
        /// <summary>
        /// Has no trailing separator, so it reads as a complete message.
        /// </summary>
        internal const string Error_BleManager_Task_Cancelled = "Command task cancelled";
        /// <summary>
        /// Message texts carry no colon, so they read on their own or followed by a device name
        /// after a space.
        /// </summary>
        internal const string Message_BleManager_Complete_Measurement = "Measurement complete";
        internal const string Message_BleManager_Complete_Scanning = "Scanning complete";
        internal const string Message_BleManager_Device_Connected = "Connected to";
        internal const string Message_BleManager_Discovered = "Discovered";
        internal const string Message_BleManager_Start_Scanning = "Scanning for devices";
    }
}
