namespace SyroVia.Bluetooth.HealthDevices
{
    // Full UUIDs of vendor services and characteristics. Only the MMDC pair is known here (the
    // MMDC negotiator reads 0xFFFC/0xFFF4 on the Bluetooth base UUID); the Nonin and Microdot
    // UUIDs are not in this source and are left null, so those characteristics match no service.

    public static class NativeServiceUuid
    {
        public const string L2S2MmdcService = "0000FFFC-0000-1000-8000-00805F9B34FB";
        public const string NoninRespiratoryRate = null;
        public const string MicrodotMaxBloodGlucoseMeasurementService = null;
    }

    public static class NativeCharacteristicUuid
    {
        public const string L2S2MmdcMeasurement = "0000FFF4-0000-1000-8000-00805F9B34FB";
        public const string NoninRespiratoryRateMeasurement = null;
        public const string MicrodotMaxBloodGlucoseMeasurementCharacteristic = null;
    }

    public static class HealthDeviceServices
    {
        public static class Microdot
        {
            public const string OverrideService = null;
            public const string OverrideCharacteristicWrite = null;
            public const string OverrideCharacteristicNotify = null;
        }
    }
}
